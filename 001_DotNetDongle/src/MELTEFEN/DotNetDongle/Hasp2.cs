namespace MELTEFEN.DotNetDongle
{
    // The half of Hasp that Hasp1.cs calls: the HASP API's logout, declared in Module1 (a global
    // function of the C++/CLI image, which Hasp1.cs calls unqualified).
    public partial class Hasp
    {
        private static hasp_error_codes hasp_logout(uint handle)
        {
            return Module1.hasp_logout(handle);
        }
    } // class Hasp
} // namespace MELTEFEN.DotNetDongle
