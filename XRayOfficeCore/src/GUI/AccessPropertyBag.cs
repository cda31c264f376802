using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using XRayOfficeCore.AccessManagement;
using XRayOfficeCore.Resources;
using System.Drawing;

namespace XRayOfficeCore.GUI
{
	public class AccessPropertyBag : de.Bravavex.MELTEFEN.Controls.PropertyGridHelper.ReflectPropertyBag
	{
		private static int s_nInstanceCounter;
		private IRightsServer _rServer;
		private Guid _objGuid;
		private PropertyGrid pgParentGrid;
		public AccessPropertyBag(Guid parentGuid, object objToDisplay, System.Windows.Forms.PropertyGrid pgGrid)
			: this(parentGuid, objToDisplay, pgGrid, null)
		{
		}
		private bool _isSelfDestroying = true;

		public AccessPropertyBag(Guid parentGuid, object objToDisplay, System.Windows.Forms.PropertyGrid pgGrid, Image image)
			: base(parentGuid, objToDisplay, image)
		{
			if(pgGrid != null)
			{
				this.pgParentGrid = pgGrid;
				this.pgParentGrid.SelectedObjectsChanged += this.pgParentGrid_SelectedObjectsChanged;
				if(this.HasAccessUid(this._obj2Bag.GetType()))
				{
					RessourceManager.getInstance().CurrentUserChanged += this.RightsPropertyBagInitializer_CurrentUserChanged;
				}
			}
			s_nInstanceCounter++;
		}
		~AccessPropertyBag()
		{
			s_nInstanceCounter--;
		}

		public bool IsSelfDestroying
		{
			get { return _isSelfDestroying; }
			set { _isSelfDestroying = value; }
		}

		private void pgParentGrid_SelectedObjectsChanged(object sender, EventArgs e)
		{
			object[] objArray = (object[])this.pgParentGrid.SelectedObjects.Clone();
			foreach(object obj in objArray)
			{
				if(obj.Equals(this))
					return;
			}
			this.Suicide();
		}
		private void RightsPropertyBagInitializer_CurrentUserChanged(User user, EventArgs args)
		{
			try
			{
				bool bInSelection = false;
				if(this.pgParentGrid.SelectedObjects.Length == 1)
				{
					if(this.pgParentGrid.SelectedObject == this)
					{
						this._dictBags.Clear();
						this.Properties.Clear();

						this.FillBag();
						this.pgParentGrid.SelectedObject = this;
						bInSelection = true;
					}
				}
				else
				{
					object[] objectArray = (object[])this.pgParentGrid.SelectedObjects.Clone();
					for(int i = 0; i < objectArray.Length; i++)
					{
						if(objectArray[i].Equals(this))
						{
							this._dictBags.Clear();
							this.Properties.Clear();

							this.FillBag();
							this.pgParentGrid.SelectedObjects = objectArray;
							bInSelection = true;
							break;
						}
					}
				}
				if(!bInSelection)
				{
					this.Suicide();
				}
			}
			catch(Exception ex)
			{
				Logger.getInstance().Write(ex, LogType.Error);
			}
		}
		private void Suicide()
		{
			// sich selbst beseitigen :-)
			if(this._isSelfDestroying)
			{
				// vom ChangedEvent abkoppeln
				if(this.pgParentGrid != null)
				{
					RessourceManager.getInstance().CurrentUserChanged -= this.RightsPropertyBagInitializer_CurrentUserChanged;
					this.pgParentGrid.SelectedObjectsChanged -= this.pgParentGrid_SelectedObjectsChanged;
				}

				// Subproperties selbst beseitigen
				foreach(AccessPropertyBag bag in this._dictBags.Values)
				{
					bag._isSelfDestroying = true;
					bag.Suicide();
				}


				// Properties löschen
				_obj2Bag = null;
				this._dictBags.Clear();
				_image = null;
				_rServer = null;
				this.pgParentGrid = null;
				this.Properties.Clear();
			}
		}
		protected override void Initialize()
		{
			// init right server
			_rServer = RessourceManager.getInstance().RightsServer;

			// add world to rightserver if not exist, just work with classnames, no instances
			if(HasAccessUid(_obj2Bag.GetType()))
			{
				string strAssembly = _obj2Bag.GetType().Assembly.GetName().Name;
				string strResourceName = _obj2Bag.GetType().FullName;

				// add Resource for invisible worldguid 
				_objGuid = GetAccessUid(_obj2Bag.GetType());
				_rServer.AddResource(strResourceName, strAssembly);

				// add command 
				IRightsCommand com = _rServer.GetCommand(_objGuid);
				if(com == null)
				{
					com = _rServer.AddSimpleRightsCommand(_objGuid, this._parentGuid, _image);
				}
			}

			base.Initialize();
		}
		public void Destroy()
		{
			this._isSelfDestroying = true;
			this.Suicide();
		}
		protected override void AddNewBag(string strKey, object obj)
		{
			de.Bravavex.MELTEFEN.Controls.PropertyGridHelper.PropertyBag _bag = new AccessPropertyBag(_objGuid, obj, null);
			_dictBags.Add(strKey, _bag);
		}

		protected override void SetOriginalAttributes(PropertyInfo pi, List<Attribute> listAttributes)
		{
			bool bReadOnly = false;

			if(!HasAccessUid(pi))			// not in Database, just get attributes from any behavior desscriptor
			{
				foreach(object obj in pi.GetCustomAttributes(false))
				{
					if(obj is Attribute)
					{
						listAttributes.Add((Attribute)obj);
					}
				}
				return;
			}

			Guid commandGuid = GetAccessUid(pi);

			// read command
			IRightsCommand com = _rServer.GetCommand(commandGuid);

			if(!IsBrowsable(pi))  // check if property is browsable
			{
				listAttributes.Add(new BrowsableAttribute(false));	// do not edit, not grant
				return;
			}

			if(com == null)
			{
				com = _rServer.AddSimpleRightsCommand(commandGuid, GetAccessUid(_obj2Bag.GetType()), null);
			}
			_rServer.SetPermissionToCommand(com);

			//			checked with server  - add attributes
			if(com.IsHidden)
				listAttributes.Add(new BrowsableAttribute(false));
			else
				listAttributes.Add(new BrowsableAttribute(true));

			if(com.IsGranted && !IsReadOnly(pi))					// property can be edited
				;  // do nothing
			else													// property is read only
				bReadOnly = true;

			listAttributes.Add(new ReadOnlyAttribute(bReadOnly));

			//	also check attributes for description etc
			foreach(object obj in pi.GetCustomAttributes(false))
			{
				if(obj is Attribute)
				{
					if(!(obj is ReadOnlyAttribute) && !(obj is BrowsableAttribute) && !(obj is de.Bravavex.MELTEFEN.Controls.PropertyGridHelper.AccessUidAttribute))
						listAttributes.Add((Attribute)obj);
				}
			}
		}
		private bool IsReadOnly(MemberInfo memInfo)
		{
			PropertyInfo pi = memInfo as PropertyInfo;
			if(pi != null && !pi.CanWrite)
			{
				return true;
			}

			object[] customAttributes = memInfo.GetCustomAttributes(typeof(ReadOnlyAttribute), false);
			if(customAttributes.Length == 0)
			{
				return false;
			}

			ReadOnlyAttribute attribute = (ReadOnlyAttribute)customAttributes[0];
			return attribute.IsReadOnly;
		}
		private bool IsBrowsable(MemberInfo memInfo)
		{
			object[] customAttributes = memInfo.GetCustomAttributes(typeof(BrowsableAttribute), false);
			if(customAttributes.Length == 0)
			{
				return true;
			}

			BrowsableAttribute attribute = (BrowsableAttribute)customAttributes[0];
			return attribute.Browsable;
		}
		private bool HasAccessUid(MemberInfo memInfo)
		{
			bool bRet = false;
			object[] customAttributes = memInfo.GetCustomAttributes(typeof(de.Bravavex.MELTEFEN.Controls.PropertyGridHelper.AccessUidAttribute), false);
			if(customAttributes.Length > 0)
			{
				bRet = true;
			}

			return bRet;
		}
		private Guid GetAccessUid(MemberInfo memInfo)
		{
			object[] customAttributes = memInfo.GetCustomAttributes(typeof(de.Bravavex.MELTEFEN.Controls.PropertyGridHelper.AccessUidAttribute), false);
			if(customAttributes.Length == 0)
			{
				throw new Exception("Property has no AccessUidAttribute");
			}

			de.Bravavex.MELTEFEN.Controls.PropertyGridHelper.AccessUidAttribute attribute = (de.Bravavex.MELTEFEN.Controls.PropertyGridHelper.AccessUidAttribute)customAttributes[0];
			return attribute.Uid;

		}
	}
}
