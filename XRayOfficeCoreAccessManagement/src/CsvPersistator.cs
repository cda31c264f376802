/*
 * Stores the rights data as a Rijndael-encrypted text file at the path the rights server
 * configures. The plaintext has five blocks, each opened by #Name# and closed by +Name+, with one
 * row per line of double-quoted values separated by semicolons. Load reads the file, decrypts it,
 * and parses blocks in dependency order: Functions, Roles and Persons first, then RolesFunctions
 * and PersonRoles, which link them by Guid. Save writes the same blocks and encrypts them.
 * ClearPersistator cuts the data down to the default admin person and Administrator role and saves
 * at once.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using de.Bravavex.MELTEFEN.Cyrpting;
using XRayOfficeCore;
namespace XRayOfficeCore.AccessManagement
{
	/// <summary>
	/// CSV based persistator for rights management
	/// </summary>
	class CsvPersistator : AbstractPersistator , IRightsPersistatorFile
	{
		/// <summary>
		/// Load and Save both pass this pass phrase and init vector to RijndaelEnhanced, so a file
		/// only decrypts with the same pair it was written with.
		/// </summary>
		string _strPassPhrase = "PASSPHRASE_PLACEHOLDER";
		string _strInitVector = "IV_PLACEHOLDER16";
		/// <summary>
		/// Created by the first Load or Save and reused after that.
		/// </summary>
		RijndaelEnhanced _rijndaelKey;
		#region Properties
		/// <summary>
		/// Gets or Sets the fully printing path and file
		/// <remarks>throws exeception if no path is configured on access</remarks>
		/// </summary>
		public string FileName
		{
			// Reads the path on every access and throws when it is null or empty; the setter
			// always throws.
			get
			{
				string strFileName = String.Empty;
                strFileName = RessourceManager.getInstance().RightsServer.PersistatorPath;
				if (String.IsNullOrEmpty(strFileName))
					throw new Exception(Messages.msgCsvPathNotExists);
				return strFileName;
			}
			set{ throw new Exception("The method or operation is not implemented.");}
		}

		public FileInfo Info
		{
			// Returns null when the file does not exist; the FileName exception still propagates
			// when no path is set.
			get
			{
				FileInfo f = null;
				if (this.FileName != null)
				{
					if (File.Exists(this.FileName))
						f = new FileInfo(this.FileName);
				}
				return f;
			}
		}
		#endregion

		#region IRigthsPersistator members
		/// <summary>
		/// if an error occurs, an exception will be thrown
		/// </summary>
		public override void Load()
		{
			// Holds the message for the step that failed; the outer catch uses ex.Message only
			// when this is still empty.
			string strError = "";
			try
			{
				if (!File.Exists(this.FileName))
				{
					strError = String.Format(Messages.msgAccessFileNotExist, FileName);
					throw new FileNotFoundException(strError);
				}
				string strCSVFile = "";
				try
				{
					StreamReader objStreamReader = new StreamReader(this.FileName);
					strCSVFile = objStreamReader.ReadToEnd();
					objStreamReader.Close();
				}
				catch 
				{ 
					strError = String.Format(Messages.msgAccessFileCanNotRead, FileName);
					// Rethrows the original exception so the outer catch can log it with the
					// step-specific message.
					throw; 
				}

				try
				{
					this._rijndaelKey = new RijndaelEnhanced(this._strPassPhrase, this._strInitVector);
					strCSVFile = this._rijndaelKey.Decrypt(strCSVFile);
				}
				catch 
				{ 
					strError = String.Format(Messages.msgAccessFileCanNotDecrypt, FileName);
					throw; 
				}
				//#################################
				// Daten in Klassenvariablen aussenden
				//#################################

				// commands
				List<string[]> myValueCollection = GetBlockValues("Functions", strCSVFile);
				// Each row holds the command Id and then its parent Id; Add throws
				// ArgumentException when Commands already holds that Id.
				foreach (string[] s in myValueCollection)
				{
					Guid commandId = new Guid(s[0]);
					base.Commands.Add(commandId, new Command(commandId, new Guid(s[1])));
				}

				// Roles
				myValueCollection = GetBlockValues("Roles", strCSVFile);
				foreach (string[] s in myValueCollection)
				{
					Guid roleId = new Guid(s[0]);
					// Roles already present, such as the constructor's defaults, are kept, so the
					// file's name for that Id is ignored.
					if (!base.Roles.ContainsKey(roleId))
						base.Roles.Add(roleId, new Role(new Guid(s[0]), s[1]));
				}
				// Persons
				myValueCollection = GetBlockValues("Persons", strCSVFile);
				foreach (string[] s in myValueCollection)
				{
					Guid personId = new Guid(s[0]);
					// remove standard admins
					if (base.Persons.ContainsKey(personId) && personId == base.AdminPersonGuid || base.Persons.ContainsKey(personId) && personId == base.SuperUserGuid)
						base.Persons.Remove(personId);
					Person person = new Person(personId, s[1]);
					person.Password = s[2];
					person.ShortName = s[3];
					base.Persons.Add(person.Id, person);
				}
	

				// Roles Functions
				myValueCollection = GetBlockValues("RolesFunctions", strCSVFile);
				foreach (string[] s in myValueCollection)
				{
					// The indexers throw KeyNotFoundException when a referenced Id is absent,
					// which is why this block is read only after Functions and Roles.
					IRole role = base.Roles[new Guid(s[0])];
					ICommand command = base.Commands[new Guid(s[1])];
					Command4Role command4Role = new Command4Role(command);
					// The permission is stored as the enum's text from WriteRolesCommands and
					// parsed back here.
					command4Role.Permission = (CommandPermission)Enum.Parse(typeof(CommandPermission), s[2]);
					role.AddCommand(command4Role);
				}

				// Person Roles
				myValueCollection = GetBlockValues("PersonRoles", strCSVFile);
				foreach (string[] s in myValueCollection)
				{
					IPerson person = base.Persons[new Guid(s[0])];
					IRole role = base.Roles[new Guid(s[1])];
					person.AddRole(role);
				}
			}
			catch (Exception ex)
			{
				if (strError == String.Empty) strError = ex.Message;
				// Every load failure is shown as a splash-screen warning and logged, then rethrown
				// to the caller.
				XRayOfficeCore.GUI.ISplashWarning objWarning = (XRayOfficeCore.GUI.ISplashWarning)(object)RessourceManager.getInstance().SplashScreen;
				objWarning.AddWarning(strError);
				Logger.getInstance().Write(ex, strError, LogType.Error);
				throw;
			}
		}

		/// <summary>
		/// The blocks are written in a different order than Load reads them, which works because
		/// GetBlockValues finds each block by its markers.
		/// </summary>
		public override void Save()
		{
			try
			{
                StringBuilder strB = new StringBuilder();
				#region commands
				WriteCommands(strB);
				#endregion
				#region Roles
				WriteRoles(strB);
				#endregion
				#region Roles Commands
				WriteRolesCommands(strB);
				#endregion
				#region Persons
				WritePersons(strB);
				#endregion
				#region Person Roles
				WritePersonRoles(strB);
				#endregion
				string strFile = strB.ToString();
				if (_rijndaelKey == null)
					_rijndaelKey = new RijndaelEnhanced(this._strPassPhrase, this._strInitVector);
				strFile = _rijndaelKey.Encrypt(strFile);
				// false overwrites any existing file instead of appending to it.
				StreamWriter objStreamWriter = new StreamWriter(this.FileName, false);
				objStreamWriter.Write(strFile);
				objStreamWriter.Flush();
				objStreamWriter.Close();
			}
			catch (Exception ex)
			{
				Logger.getInstance().Write(ex, LogType.Error);
				throw;
			}
		}
		#endregion

		#region helper methods
		/// <summary>
		/// Example: for "#Roles#\n\"a\";\"b\"\n+Roles+\n", the start is 0+5+2=7 (just after
		/// "#Roles#") and the end is one before "+Roles+", so the slice is "\n\"a\";\"b\"".
		/// Splitting on newlines gives one row, and splitting that on the quoted separator gives
		/// \"a and b\". When a block is missing, IndexOf returns -1, Substring throws, and the
		/// exception is logged, so the caller gets an empty list instead of an error.
		/// </summary>
		List<string[]> GetBlockValues(string strBlockName, string strSource)
		{
			List<string[]> myValueCollection = new List<string[]>();
			try
			{
				int lengthOfblockName = strBlockName.Length;
				int indexStartOfBlock = strSource.IndexOf(String.Format("#{0}#", strBlockName)) + lengthOfblockName + 2;
				int indexEndeOfBlock = (strSource.IndexOf(String.Format("+{0}+", strBlockName))) - 1;
				string sBlock = strSource.Substring(indexStartOfBlock, indexEndeOfBlock - indexStartOfBlock);

				// split block at endof row
				foreach (string s in sBlock.Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries))
				{
					// Read row in value collection
					string[] arrStr = s.Split(new string[] { "\";\"" }, StringSplitOptions.None);
					// The first field still carries its opening quote after the split;
					// Substring(1) drops it.
					arrStr[0] = arrStr[0].Trim().Substring(1);
					// The last field still carries its closing quote, which is dropped here.
					arrStr[arrStr.Length - 1] = arrStr[arrStr.Length - 1].Trim().Substring(0, arrStr[arrStr.Length - 1].Length - 1);
					myValueCollection.Add(arrStr);
				}
			}
			catch (Exception ex)
			{
				Logger.getInstance().Write(ex, LogType.Error);
			}

			return myValueCollection;
		}

		/// <summary>
		/// Writes one row per person-role pair, giving the person Id and then the role Id.
		/// </summary>
		private void WritePersonRoles(StringBuilder strB)
		{
			// person roles
			strB.Append("#PersonRoles#\n");
			foreach (IPerson person in base.Persons.Values)
			{
				foreach (IRole role in person.Roles)
				{
					string s = string.Format("\"{0}\";\"{1}\"\n", person.Id, role.Id);
					strB.Append(s);
				}
			}
			strB.Append("+PersonRoles+\n");
		}

		private void WritePersons(StringBuilder strB)
		{
			// Persons
			strB.Append("#Persons#\n");
			foreach (IPerson person in base.Persons.Values)
			{
				// The password is written exactly as the person holds it.
				string s = string.Format("\"{0}\";\"{1}\";\"{2}\";\"{3}\"\n", person.Id, person.Name, person.Password, person.ShortName);
				strB.Append(s);
			}
			strB.Append("+Persons+\n");
		}

		private void WriteRolesCommands(StringBuilder strB)
		{
			strB.Append("#RolesFunctions#\n");
			foreach (IRole role in base.Roles.Values)
			{
				foreach (ICommand4Role command4Role in role.Commands.Values)
				{
					// Permission is formatted by the enum's ToString, which is the form Enum.Parse
					// reads back in Load.
					string s = string.Format("\"{0}\";\"{1}\";\"{2}\"\n", role.Id, command4Role.Id, command4Role.Permission);
					strB.Append(s);
				}
			}
			strB.Append("+RolesFunctions+\n");
		}

		private void WriteRoles(StringBuilder strB)
		{
			// roles
			strB.Append("#Roles#\n");
			foreach (IRole role in base.Roles.Values)
			{
				string s = string.Format("\"{0}\";\"{1}\"\n", role.Id, role.Name);
				strB.Append(s);
			}
			strB.Append("+Roles+\n");
		}

		private void WriteCommands(StringBuilder strB)
		{
			// commands
			strB.Append("#Functions#\n");
			foreach (ICommand command in base.Commands.Values)
			{
				// The parent Id is written for every command, and Load requires it when parsing
				// each row.
				string s = string.Format("\"{0}\";\"{1}\"\n", command.Id, command.ParentId);
				strB.Append(s);
			}
			strB.Append("+Functions+\n");
		}
		#endregion

		/// <summary>
		/// Finds the admin person and the Administrator role by their fixed Guids, clears all three
		/// dictionaries, and adds back only those two.
		/// </summary>
		internal override void ClearPersistator()
		{
			try
			{
				IPerson admin = null;
				IRole administrator = null;
				foreach (IPerson p in Persons.Values)
				{
					if (p.Id == AdminPersonGuid)
					{
						admin = p;
						break;
					}
				}
				foreach (IRole r in Roles.Values)
				{
					if (r.Id == AdminRoleGuid)
					{
						administrator = r;
						break;
					}
				}
				Persons.Clear();
				Persons.Add(admin.Id, admin);
				Roles.Clear();
				Roles.Add(administrator.Id, administrator);
				Commands.Clear();
				// Saves right away so the file matches the cleared state in memory.
				this.Save();
			}
			catch (Exception ex)
			{
				Logger.getInstance().Write(ex, LogType.Error);
				throw;
			}
		}
	}
}
