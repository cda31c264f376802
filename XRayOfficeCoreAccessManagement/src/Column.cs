namespace XRayOfficeCore.AccessManagement
{
    /// <summary>
    /// The cell index of each column of the rights grid (frmAccessManagement.tvwRights4Role), in
    /// the order of its Columns.AddRange.
    /// </summary>
    enum Column
    {
        Command = 0,
        Grant = 1,
        Deny = 2,
        Hide = 3,
        Description = 4,
    }
}
