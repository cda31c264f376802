/*
 * Describes a role by Guid id and name, holding commands keyed by Guid and answering whether a
 * command Guid is granted, denied or hidden.
 */
using System;
using System.Collections.Generic;

namespace XRayOfficeCore.AccessManagement
{
    internal interface IRole
    {
        Guid Id { get; }

        string Name { get; set; }

        Dictionary<Guid, ICommand4Role> Commands { get; }

        void AddCommand(ICommand4Role command);

        bool DeniesCommand(Guid commandUid);

        bool GrantsCommand(Guid commandUid);

        bool HidesCommand(Guid commandUid);
    }
}
