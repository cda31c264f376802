/*
 * Keeps persons, roles and commands in memory, each in a dictionary keyed by its Guid Id, and
 * seeds defaults at construction. The defaults are an Administrator role with an admin person, a
 * SuperUser role with a SuperUser person, and a Personal Manager role that holds the rights
 * server's user-management privilege command. Subclasses provide Load, Save and ClearPersistator;
 * the base Load and Save always throw. Name lookups compare lower-cased names in a linear scan
 * over the values, while id lookups use the dictionary directly.
 */
using System;
using System.Collections.Generic;
using de.Bravavex.MELTEFEN.Cyrpting;
using XRayOfficeCore;
namespace XRayOfficeCore.AccessManagement
{
	abstract class AbstractPersistator : IRightsPersistator
	{
		/// <summary>
		/// Subclasses reach these three dictionaries through the Persons, Roles and Commands
		/// properties and fill them directly.
		/// </summary>
		Dictionary<Guid, IPerson> _dictPersons;
		Dictionary<Guid, IRole> _dictRoles;
		Dictionary<Guid, ICommand> _dictCommands;
		// GUIDs for persisting admin defaults
		private Guid _adminRuleGuid = new Guid("79A94399-8868-4893-9BA6-958483F8FD51");
		/// <summary>
		/// The defaults use fixed Guids so they keep the same Id across save and load;
		/// CsvPersistator.Load matches on these Ids to replace the default persons with stored
		/// ones.
		/// </summary>
		private Guid _personalManagerRuleGuid = new Guid("C811189B-0C63-4bad-AA04-BE66008EDB54");
		private Guid _adminPersonGuid = new Guid("dd856b9f-1b06-4eee-874d-73e7571ce005");
		private Guid _superuserGuid = new Guid("c2411c81-4cfb-456a-8358-0ff624bab509");

		/// <summary>
		/// Resets the stored rights; each subclass decides what survives.
		/// </summary>
		internal abstract void ClearPersistator();

		/// <summary>
		/// The dictionaries must exist before the RoleExist checks, because RoleExist iterates
		/// _dictRoles; each default block runs only when no role of that name exists, compared
		/// case-insensitively.
		/// </summary>
		protected AbstractPersistator()
		{
			// init memory storage
			_dictPersons = new Dictionary<Guid, IPerson>();
			_dictRoles = new Dictionary<Guid, IRole>();
			_dictCommands = new Dictionary<Guid, ICommand>();


			// initialize defaults
			// Administrator rule and user
			if (!RoleExist("Administrator"))
			{
				Role adminRule = new Role(this._adminRuleGuid, "Administrator");
				this._dictRoles.Add(this._adminRuleGuid, adminRule);
			
				Person admin = new Person(this._adminPersonGuid, "admin");
				// the 'one-way-crypted' value of the default password
				admin.Password = "1156371652";
				this._dictPersons.Add(admin.Id, admin);
				admin.Roles.Add(adminRule);
			}
			// SuperUser
			if (!RoleExist("SuperUser"))
			{
				Role superuserRule = new Role(this._superuserGuid, "SuperUser");
				this._dictRoles.Add(this._superuserGuid, superuserRule);

				// _superuserGuid is the Id of both the SuperUser role and the SuperUser person,
				// each in its own dictionary.
				Person superuser = new Person(this._superuserGuid, "SuperUser");
				// the 'one-way-crypted' value of the default password
				superuser.Password = "-245467900";
				this._dictPersons.Add(superuser.Id, superuser);
				superuser.Roles.Add(superuserRule);
			}
			// Personal Manager Role
			if (!RoleExist("Personal Manager"))
			{
				Role pmRule = new Role(this._personalManagerRuleGuid, "Personal Manager");
				this._dictRoles.Add(this._personalManagerRuleGuid, pmRule);
				// Command for changing personal information (like password)
				Command4Role upCommand = new Command4Role(new Command(RessourceManager.getInstance().RightsServer.UserManagementPrivilegeGuid, Guid.Empty));
				// The command is wrapped in a Command4Role and attached only to the role; it is
				// not added to _dictCommands.
				pmRule.AddCommand(upCommand);
			}
		}
		#region Properties
		public Guid AdminRoleGuid
		{
			get { return _adminRuleGuid; }
		}

		public Guid SuperUserGuid
		{
			get { return _superuserGuid; }
		}

		public Guid PersonalManagerGuid
		{
			get { return _personalManagerRuleGuid; }

		}
		public Guid AdminPersonGuid
		{
			get { return _adminPersonGuid; }
		}

		/// <summary>
		/// Returns the live dictionary, so callers add and remove entries directly; it is recreated
		/// empty only if the field was null.
		/// </summary>
		public Dictionary<Guid, IPerson> Persons
		{
			get
			{
				if (this._dictPersons == null)
				{
					this._dictPersons = new Dictionary<Guid, IPerson>();
				}
				return this._dictPersons;
			}
		}

		public Dictionary<Guid, IRole> Roles
		{
			get
			{
				if (this._dictRoles == null)
				{
					this._dictRoles = new Dictionary<Guid, IRole>();
				}
				return this._dictRoles;
			}
		}

		public Dictionary<Guid, ICommand> Commands
		{
			get
			{
				if (this._dictCommands == null)
				{
					this._dictCommands = new Dictionary<Guid, ICommand>();
				}
				return _dictCommands;
			}
		}
		#endregion

		#region IRightsPersistator members

		/// <summary>
		/// Subclasses must override Load and Save, since these base versions always throw.
		/// </summary>
		public virtual void Load()
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public virtual void Save()
		{
			throw new Exception("The method or operation is not implemented.");
		}
		#endregion
		#region public methods

		/// <summary>
		/// Returns the first person whose name matches strUsername ignoring case, or null when none
		/// matches.
		/// </summary>
		public IPerson GetPerson(string strUsername)
		{
			IPerson myPerson = null;
			foreach (IPerson current in this._dictPersons.Values)
			{
				if (current.Name.ToLower() == strUsername.ToLower())
				{
					myPerson = current;
					break;
				}
			}
			return myPerson;
		}

		/// <summary>
		/// Returns null for an unknown id instead of the KeyNotFoundException the indexer would
		/// throw.
		/// </summary>
		public IRole GetRoleById(Guid id)
		{
			IRole value = null;
			if (this._dictRoles.ContainsKey(id))
			{
				value = this._dictRoles[id];
			}
			return value;
		}

		/// <summary>
		/// Uses the same case-insensitive match as GetPerson, but only reports whether a match
		/// exists.
		/// </summary>
		public bool UserExist(string strUserName)
		{
			bool bExist = false;
			foreach (IPerson current in this._dictPersons.Values)
			{
				if (current.Name.ToLower() == strUserName.ToLower())
				{
					bExist = true;
					break;
				}
			}
			return bExist;
		}

		/// <summary>
		/// The constructor relies on this to skip defaults whose role name is already present.
		/// </summary>
		public bool RoleExist(string strRoleName)
		{
			bool bExist = false;
			foreach (IRole current in this._dictRoles.Values)
			{
				if (current.Name.ToLower() == strRoleName.ToLower())
				{
					bExist = true;
					break;
				}
			}
			return bExist;
		}
		#endregion
	}
}
