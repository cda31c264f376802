/*
 * A base form for application panels that raises opening, closing, activating and docking events
 * before handing each action to the application object. That object comes from the resource
 * manager singleton for this panel. The form links itself to an outer dock container: it mirrors
 * its title there and forwards the container's resize. On load it runs the base load only once and
 * watches the parent's parent, so it can clear tooltips from tool strips when that changes. It
 * also reapplies localized resources to hosted panes, its own controls and detached strips, and
 * offers virtual strip and menu hooks that derived panels override.
 */
using System;
using System.Globalization;
using XRayOfficeCore.Configuration;


namespace XRayOfficeCore.GUI
{
	public class Panel :  
        System.Windows.Forms.Form, IAppPanel, IPanel, de.Bravavex.MELTEFEN.Controls.IEZRTEnableControl, IFloatablePanel
	{
		
		#region Ruft einen Verweis auf den Ressourcenmanager ab
		/// <summary>
		/// Ruft einen Verweis auf den Resourcenmanager ab.
		/// </summary>
		
        protected RessourceManager XRayOfficeRessourceManager
		{
		    get
			{
				return RessourceManager.getInstance ();	
			}
		}
		#endregion
		#region Ruft einen Verweis auf die Applikation ab
		/// <summary>
		/// Ruft einen Verweis auf die Applikation ab.
		/// </summary>
		public Application XRayOfficeApplication
		{
			get
			{
				// The application is looked up for this panel on every access, not cached. The
				// null checks in the methods below show that it can be absent.
				return XRayOfficeRessourceManager.GetApplication (this);				
			}
		}
		#endregion

        /// <summary>
        /// Ruft einen Verweis auf das Fenster ab.
        /// </summary>
        public System.Windows.Forms.Form Window
        {
            get
            {
                return this;
            }
        }


        #region Ruft den Fenstertitel ab oder legt diesen fest
        [XRayOfficeAdditionalSetting("Der Text der in der Titelzeile des Fensters angezeigt wird.")]
        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                // Before DockContainer is assigned, only the form's own title changes. Afterwards
                // the container's caption follows it.
                base.Text = value;
                if (this.DockContainer != null)
                    DockContainer.Text = value;
            }
        }
        #endregion

        #region Menu stuff

        public virtual System.Windows.Forms.MenuStrip MenuStrip
        {
            // By default this is the form's MainMenuStrip. Derived panels can override it, and
            // ApplyResources localizes the result separately when it is not one of this form's
            // controls.
            get { return base.MainMenuStrip; }
        }

        public virtual System.Windows.Forms.ToolStripMenuItem StaticMenuItem
        {
            // The base panel has no static menu item, so derived panels must override this to
            // supply one.
            get { return null; }

        }

        [Obsolete("This method isn't supported anymore")]
        public virtual bool ApplyUserLevel(int nUserLevel)
        {
            // Ignores the level and always reports success.
            return true;
        }

        #endregion

        #region StatusStrip stuff

        public virtual System.Windows.Forms.StatusStrip StatusStrip
        {
            get { return null; }
        }
        #endregion

        #region ToolStrip stuff

        public virtual System.Windows.Forms.ToolStrip ToolStrip
        {
            get { return null; }
        }

        #endregion

        public virtual System.Drawing.Icon TabIcon
        {
            // The tab shows the form's own icon unless a derived panel overrides this.
            get { return this.Icon; }
        }


		#region Event-API

		#region Das Ereignis SizeChanged wurde ausgelöst

		/// <summary>
		/// In diesem Ereignis wird die Größenänderung der Ansicht registriert.
		/// </summary>
		public event System.EventHandler DockContainerResize;

		#endregion

        #region Das Ereignis AppPanelActivating wurde ausgelöst

        public event AppPanelAction_Handler PanelActivating;
		
		/// <summary>
		/// In OnPanelActivating werden abgeleitete Instanzeditor auf das Ereignis AppPanelActivating hingewiesen.
		/// </summary>
		
		protected void OnPanelActivating()
		{
			//'Ereignis auslösen
			if(PanelActivating != null)
				PanelActivating (this, System.EventArgs.Empty);			
		}
		#endregion

		#region Das Ereignis Panel_DockContainer_Resize wurde ausgelöst
		/// <summary>
		/// Wird beim der Größenänderung des Dock-Containers aufgerufen
		/// </summary>
		/// <param name="sender">Absender</param>
		/// <param name="e">Event-Argumente</param>
		private void _dockContainer_Resize(object sender, EventArgs e)
		{
			// Passes along the container's own sender and arguments, so subscribers see the dock
			// container as the sender, not this panel.
			if(DockContainerResize!=null)
				DockContainerResize(sender,e);
		}
		#endregion

		#region Das Ereignis AppPanelClosing wurde ausgelöst

		public event AppPanelAction_Handler PanelClosing;
		
		/// <summary>
		/// In OnPanelClosing werden abgeleitete Instanzeditoren auf das Ereignis AppPanelClosing hingewiesen.
		/// </summary>
		protected void OnPanelClosing()
		{
			//'Ereignis auslösen
			if(PanelClosing !=null)
				PanelClosing (this, System.EventArgs.Empty);			
            
		}
		#endregion
						
		#region Das Ereignis AppPanelOpening wurde ausgelöst

		public event AppPanelAction_Handler PanelOpening;
		
		/// <summary>
		/// In OnPanelOpening werden abgeleitete Instanzeditoren auf das Ereignis PanelOpening hingewiesen.
		/// </summary>
		protected void OnPanelOpening()
		{
			//'Ereignis auslösen
			if(PanelOpening !=null)
				PanelOpening (this, System.EventArgs.Empty);
			
		}
		#endregion
		
		#region Das Ereignis AppPanelDocking wurde ausgelöst

		public event AppPanelDock_Handler PanelDocking;
		
		/// <summary>
		/// In OnPanelDocking werden abgeleitete Instanzeditoren auf das Ereignis PanelDocking hingewiesen.
		/// </summary>
		
		protected void OnPanelDocking(ApplicationDockStyle dockStyle)
		{
			//'Ereignis auslösen
			if(PanelDocking !=null)
				PanelDocking (this, new AppPanelDockEventArgs(dockStyle));
		}
		#endregion


		#region Aktivieren, schließen, öffnen, verankern, anzeigen und ausblenden
        /// <summary>
        /// Aktiviert diese Instanz des AppPanels.
        /// </summary>
        public void ActivatePanel()
        {
            // Handlers run before the application is activated, so they can still prepare the
            // panel.
            OnPanelActivating();
            // A focused panel is already active, so Activate is only called when it has no focus;
            // a desk panel's application is not registered, as in ClosePanel and OpenPanel.
            if (!Focused && XRayOfficeApplication != null)
                XRayOfficeApplication.Activate();
        }


        /// <summary>
        /// Schließt diese Instanz des AppPanels.
        /// </summary>
        public void ClosePanel()
        {
            // Subscribers are told before the application closes. The event is raised even when no
            // application is registered.
            OnPanelClosing();
            if (XRayOfficeApplication != null)
                XRayOfficeApplication.Close();
        }

        /// <summary>
        /// Öffnet diese Instanz des AppPanels.
        /// </summary>
        public void OpenPanel()
        {
            OnPanelOpening();
            if (XRayOfficeApplication != null)
                XRayOfficeApplication.Open();
        }

        private ApplicationDockStyle m_dockStyle;
        /// <summary>
        /// Verankert diese Instanz des AppPanels an die angegebene Seite.
        /// </summary>
        /// <param name="dockStyle">Die Art, wie dieses AppPanel verankert wird.</param>
        public void DockPanel(ApplicationDockStyle dockStyle)
        {
            // The style is stored before the event fires, so handlers that call PanelDocked
            // already see the new value.
            m_dockStyle = dockStyle;
            OnPanelDocking(dockStyle);
        }

        /// <summary>
        /// Gibt zurück, wie dieses AppPanel verankert ist.
        /// </summary>
        /// <returns></returns>
        public ApplicationDockStyle PanelDocked ()
        {
            return m_dockStyle;
        }

		#endregion

		#endregion

        #region Allgemeine Methoden

        /// <summary>
        /// Guards base.OnLoad so that the Load event is raised at most once, even when CallOnLoad
        /// is used repeatedly.
        /// </summary>
        private bool _hasDoneOnLoad;

        public void CallOnLoad()
        {
            // Lets outside code run the load logic on demand. Only the first run reaches
            // base.OnLoad, but the parent subscription below is made on every run.
            OnLoad(EventArgs.Empty);
        }

        /// <summary>
		/// Diese Methode muss aufgerufen werden, um sie von abgeleiteteten Instanzeditoren außerkraft setzen zu können. 
		/// </summary>
		/// <param name="e">Ereignisargumente vom Typ EventArgs</param>
		protected override void OnLoad(System.EventArgs e)
		{
            try
            {
                // only call OnLoad if this function is called the first time!
                if (!_hasDoneOnLoad)
                {
                    base.OnLoad(e);
                    _hasDoneOnLoad = true;
                }

                // Listens to the parent's ParentChanged, which fires when the parent is moved into
                // another container, and not to this form's own ParentChanged.
                if (this.Parent != null)
                    this.Parent.ParentChanged += new EventHandler(Parent_ParentChanged);
            }
            catch (System.Exception ex)
            {
                Logger.getInstance().Write(ex, LogType.Error);
                // A bare throw rethrows with the original stack trace kept after logging.
                throw;
            }
        }

        protected System.Guid GetAccessUid()
        {
            Guid NeedsUid = new Guid();
            // Passing false reads the attribute only from the concrete type itself, not from its
            // base classes. When the attribute is absent, the default Guid created above is
            // returned.
            object[] obj = GetType().GetCustomAttributes(typeof(de.Bravavex.MELTEFEN.Controls.PropertyGridHelper.AccessUidAttribute), false);
            if (obj.Length > 0)
            {
                de.Bravavex.MELTEFEN.Controls.PropertyGridHelper.AccessUidAttribute attr = (de.Bravavex.MELTEFEN.Controls.PropertyGridHelper.AccessUidAttribute)obj[0];
                NeedsUid = attr.Uid;
            }
            return NeedsUid;
        }

        private void Parent_ParentChanged(object sender, EventArgs e)
        {
            foreach (System.Windows.Forms.Control c in this.Controls)
            {
                // Runs through every child control so that tool strips nested at any depth lose
                // their tooltips.
                DeleteAllToolTipsInToolStrip(c);
            }

        }

        private void DeleteAllToolTipsInToolStrip(System.Windows.Forms.Control inControl)
        {
            if (inControl is System.Windows.Forms.ToolStrip)
            {
                // ToolStrip exposes its tooltip only through a non-public property, so reflection
                // is used; where the runtime has no such property (Mono) there is nothing to remove.
                System.Reflection.PropertyInfo pi = inControl.GetType().GetProperty("ToolTip", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                System.Windows.Forms.ToolTip tt = pi == null ? null : (System.Windows.Forms.ToolTip)pi.GetValue(inControl, null);

                if (tt != null)
                    tt.RemoveAll();
                // The walk stops at a ToolStrip and does not look at the ToolStrip's own child
                // controls.
                return;
            }

            foreach (System.Windows.Forms.Control c in inControl.Controls)
	        {
                DeleteAllToolTipsInToolStrip(c);
	        }
        }


        #region localization routines

        public virtual void ApplyResources(CultureInfo culture)
        {
            // This runs outside any try, so a panel without a registered application fails here.
            IAppPanel appPanel = XRayOfficeApplication.AppPanel;

            if (XRayOfficeApplication.HostedPanes.Count != 0)
            {
                foreach (System.Windows.Forms.Form f in XRayOfficeApplication.HostedPanes)
                {
                    try
                    {
                        // Each hosted pane uses a resource manager for its own type. Its controls
                        // are localized first, then the form itself under "$this".
                        System.ComponentModel.ComponentResourceManager res = new System.ComponentModel.ComponentResourceManager(f.GetType());

                        ApplyLanguageToControl(res, f);
                        res.ApplyResources(f, "$this");
                    }
                    catch { }
                }
            }

            try
            {
                System.ComponentModel.ComponentResourceManager mainResources = new System.ComponentModel.ComponentResourceManager(appPanel.GetType());
                // Unlike the hosted panes, the main panel gets its "$this" resources before its
                // controls.
                mainResources.ApplyResources(appPanel, "$this");

                ApplyLanguageToControl(mainResources, appPanel);

                // Strips placed outside this form's Controls are not reached by the recursive pass
                // above, so each one is localized on its own with the main resources.
                if (MenuStrip != null && !Controls.Contains(MenuStrip))
                    ApplyLanguageToControl(mainResources, MenuStrip);

                if (ToolStrip != null && !Controls.Contains(ToolStrip))
                    ApplyLanguageToControl(mainResources, ToolStrip);

                if (StatusStrip != null && !Controls.Contains(StatusStrip))
                    ApplyLanguageToControl(mainResources, StatusStrip);
            }
            catch { }
        }

        /// <summary>
        /// Resource keys are built from each control's or item's Name, so a component with an empty
        /// or changed Name receives nothing. Whatever the resources set, the original Enabled state
        /// is restored at the end.
        /// </summary>
        protected void ApplyLanguageToControl(System.ComponentModel.ComponentResourceManager res, object obj)
        {
            if (obj is System.Windows.Forms.Control)
            {
                System.Windows.Forms.Control c = (System.Windows.Forms.Control)obj;
                bool enabled = c.Enabled;

                res.ApplyResources(c, c.Name);

                c.Enabled = true;

                if (c is System.Windows.Forms.ToolStrip)
                {
                    System.Windows.Forms.ToolStrip strip = (System.Windows.Forms.ToolStrip)c;

                    // ToolStrip items are components, not controls, so they have to be walked
                    // through Items; the Controls loop below does not reach them.
                    foreach (System.Windows.Forms.ToolStripItem item in strip.Items)
                    {
                        ApplyLanguageToControl(res, item);
                    }
                }

                foreach (System.Windows.Forms.Control item in c.Controls)
                {
                    try
                    {
                        // A child that has its own resource file, such as a user control, is
                        // localized with a manager for its own type.
                        System.ComponentModel.ComponentResourceManager r = new System.ComponentModel.ComponentResourceManager(item.GetType());

                        ApplyLanguageToControl(r, item);
                        r.ApplyResources(item, "$this");
                    }
                    catch
                    {
                        // If the child's own resources cannot be loaded, it falls back to the
                        // parent's manager and keys.
                        ApplyLanguageToControl(res, item);
                    }
                }

                c.Enabled = enabled;
            }
            else if (obj is System.Windows.Forms.ToolStripItem)
            {
                System.Windows.Forms.ToolStripItem tsi = (System.Windows.Forms.ToolStripItem)obj;

                bool enabled = tsi.Enabled;

                res.ApplyResources(tsi, tsi.Name);

                tsi.Enabled = true;

                if (obj is System.Windows.Forms.ToolStripDropDownItem)
                {
                    System.Windows.Forms.ToolStripDropDownItem item = (System.Windows.Forms.ToolStripDropDownItem)tsi;
                    // Walks submenus recursively, so nested drop-down items are localized as well.
                    foreach (System.Windows.Forms.ToolStripItem t in item.DropDownItems)
                    {
                        ApplyLanguageToControl(res, t);
                    }
                }
                tsi.Enabled = enabled;
            }
        }

        #endregion


        #region de.Bravavex.MELTEFEN.Controls.IEZRTEnableControl Members

        bool de.Bravavex.MELTEFEN.Controls.IEZRTEnableControl.Visible
        {
            get
            {
                // Maps the interface's Visible straight to the form's own Visible property.
                return Visible;
            }
            set
            {
                Visible = value;
            }
        }
        event EventHandler de.Bravavex.MELTEFEN.Controls.IEZRTEnableControl.VisibleChanged
        {
            add { VisibleChanged += value; }
            remove { VisibleChanged -= value; }
        }

        #endregion
        #endregion

        public event System.EventHandler EnabledSet;


        #region System.Windows.Controls

        /// <summary>
        /// Declared with new, not override, so EnabledSet fires only when Enabled is set through a
        /// Panel-typed reference. Setting it through a Control or Form reference bypasses this
        /// setter.
        /// </summary>
        public new bool Enabled
        {
            get
            {
                return base.Enabled;
            }
            set
            {
                base.Enabled = value;
                // Raised on every assignment, even when the value does not change.
                if (EnabledSet != null)
                    EnabledSet(this, EventArgs.Empty);
            }
        }
        #endregion

        /// <summary>
        /// Determines if this panel is allowed to be floated.
        /// </summary>
        [XRayOfficeAdditionalSetting("Ob das Panel ausdockbar ist oder nicht")]
        public bool Floatable
        {
            // False unless it is set, so panels cannot be floated by default.
            get { return _bFloatable; }
            set { _bFloatable = value; }
        }
        private bool _bFloatable;


        public System.Windows.Forms.Control DockContainer
        {
            get { return _dockContainer; }
            set
            {
                _dockContainer = value;
                // The new container must not be null, because its Resize is subscribed right away.
                // A container assigned earlier keeps its subscription.
                _dockContainer.Resize += new EventHandler(_dockContainer_Resize);
            }
        }

        private System.Windows.Forms.Control _dockContainer;




	}
}
