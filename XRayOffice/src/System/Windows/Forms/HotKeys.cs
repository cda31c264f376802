/*
 * Registers system-wide key combinations on a form's window and passes each press to the resource
 * manager. Each registration gets a new global atom made from a fresh Guid string. That atom is
 * used both as the dictionary key and as the id handed to the operating system, so an incoming
 * message's WParam finds its HotKey again. The Enabled setter drops or restores every stored
 * registration on this instance's handle and keeps the dictionary unchanged, so the same ids can
 * be registered again later. Presses are forwarded only while enabled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using XRayOfficeCore;

namespace System.Windows.Forms
{
    /// <summary>
    /// Class to use and manage global HotKeys in the Application
    /// </summary>
    public class HotKeys : NativeWindow
    {
        /// <summary>
        /// registered HotKeys by their atom id
        /// </summary>
        private Dictionary<int, HotKey> m_dictHotKeys;

        /// <summary>
        /// RessourceManager, to communicate with App and PlugIns. Passes the hits through
        /// this object
        /// </summary>
        private RessourceManager m_ressourceManager;

        /// <summary>
        /// bool, to look, if HotKeys are enabled at the Moment
        /// </summary>
        private bool m_isEnabled;

        /// <summary>
        /// Api-Call to add a key-combination to the HotKeys to look for
        /// </summary>
        /// <param name="WindowHandle">handle of the window receiving the hits</param>
        /// <param name="Id">atom id to the specific KeyCombination</param>
        /// <param name="fsModifiers">modifier keys of the KeyCombination</param>
        /// <param name="vKey">virtual key of the KeyCombination</param>
        /// <returns>true on success</returns>
        [DllImport("USER32",
                   EntryPoint = "RegisterHotKey",
                   ExactSpelling = true,
                   CharSet = System.Runtime.InteropServices.CharSet.Unicode,
           SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool apiRegisterHotKey(
               IntPtr WindowHandle,
                  int Id,
           [MarshalAs(UnmanagedType.U4)] int fsModifiers,
           [MarshalAs(UnmanagedType.U4)] int vKey
        );

        /// <summary>
        /// Api-Call to delete a key-combination from the HotKeys to look for
        /// </summary>
        /// <param name="WindowHandle">handle of the window receiving the hits</param>
        /// <param name="Id">atom id to the specific KeyCombination</param>
        /// <returns>true on success</returns>
        [DllImport("USER32",
                 EntryPoint = "UnregisterHotKey",
                 ExactSpelling = true,
                 CharSet = System.Runtime.InteropServices.CharSet.Unicode,
         SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool apiUnregisterHotKey(
               IntPtr WindowHandle,
                  int Id
        );

        /// <summary>
        /// Api-Call to get a atom id from Windows for a specific Guid
        /// </summary>
        /// <param name="lpString">Guid represented as a String</param>
        /// <returns>atom id</returns>
        [DllImport("kernel32",
                 EntryPoint = "GlobalAddAtom",
                 CharSet = System.Runtime.InteropServices.CharSet.Unicode,
         SetLastError = true)]
        private static extern int apiGlobalAddAtom(
           [MarshalAs(UnmanagedType.LPTStr)] string lpString
        );

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="frmOffice">OfficeAppliction</param>
        /// <param name="resMng">RessourceManager to pass through the hits</param>
        public HotKeys(Form frmOffice, RessourceManager resMng)
        {
            // Taking over the form's handle routes that window's messages through WndProc below,
            // so registrations made on this handle deliver their presses to this object.
            this.AssignHandle(frmOffice.Handle);
            m_dictHotKeys = new Dictionary<int, HotKey>();
            m_ressourceManager = resMng;
            // Starts enabled, so presses are forwarded at once and the first Enabled = false
            // actually unregisters everything.
            m_isEnabled = true;
        }

        /// <summary>
        /// Indicates, if the HotKeys are enabled or disabled
        /// </summary>
        public bool Enabled
        {
            get
            {
                return m_isEnabled;
            }
            set
            {
                // Setting the current value again does nothing, so combinations are never
                // unregistered twice or registered twice on the same id.
                if (m_isEnabled != value)
                {
                    m_isEnabled = value;
                    if (!m_isEnabled)
                    {
                        // Only the operating-system registrations are dropped; the dictionary
                        // entries stay so that enabling again restores them under the same ids.
                        foreach (int key in m_dictHotKeys.Keys)
                        {
                            HotKeys.apiUnregisterHotKey(this.Handle, key);
                        }
                    }
                    else
                    {
                        foreach (int key in m_dictHotKeys.Keys)
                        {
                            // Each stored id is registered again with its own modifier and key,
                            // always on this.Handle.
                            HotKeys.apiRegisterHotKey(this.Handle, key, (int)m_dictHotKeys[key].Modifier, (int)m_dictHotKeys[key].Key);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Registers a new HotKey which should be listen on
        /// </summary>
        /// <param name="_Handle">Handle of 'Main' Form</param>
        /// <param name="_HotKey">new Hot-Key</param>
        public void RegisterHotKey(IntPtr _Handle, HotKey _HotKey)
        {
            // The new Guid string makes every atom name unique, so registering the same
            // combination twice gives two ids and two dictionary entries.
            int intKeyId = HotKeys.apiGlobalAddAtom(Guid.NewGuid().ToString());
            // The entry is added before the API call and the call's result is not checked, so the
            // entry stays even if the operating system refuses the combination.
            m_dictHotKeys.Add(intKeyId, _HotKey);
            HotKeys.apiRegisterHotKey(_Handle, intKeyId, (int)_HotKey.Modifier, (int)_HotKey.Key);
        }

        /// <summary>
        /// Registers a new HotKey which should be listen on
        /// </summary>
        /// <param name="_Handle">Handle of 'Main' Form</param>
        /// <param name="_Key">new Key</param>
        public void RegisterHotKey(IntPtr _Handle, Keys _Key)
        {
            // A plain key is wrapped as a HotKey with no modifier flags.
            this.RegisterHotKey(_Handle, new HotKey(XRayOfficeCore.HotKey.HotkeyModifierFlags.NONE, _Key));
        }

        /// <summary>
        /// Removes a HotKey from the HotKeys, if it exists
        /// </summary>
        /// <param name="_Handle">Handle of 'Main' Form</param>
        /// <param name="_HotKey">Hot-Key to remove</param>
        public void UnregisterHotKey(IntPtr _Handle, HotKey _HotKey)
        {
            // ContainsValue uses the default equality of HotKey, while the loop below matches on
            // Key and Modifier and stops at the first hit.
            if (m_dictHotKeys.ContainsValue(_HotKey))
            {
                // Stays 0 when the loop finds no entry with the same Key and Modifier.
                int intKeyId = 0;
                foreach (int key in m_dictHotKeys.Keys)
                {
                    if (m_dictHotKeys[key].Key == _HotKey.Key && m_dictHotKeys[key].Modifier == _HotKey.Modifier)
                    {
                        HotKeys.apiUnregisterHotKey(_Handle, key);
                        intKeyId = key;
                        break;
                    }
                }
                // The removal comes after the loop because changing a Dictionary while enumerating
                // its Keys throws InvalidOperationException.
                m_dictHotKeys.Remove(intKeyId);
            }
        }

        /// <summary>
        /// Removes a HotKey from the HotKeys, if it exists
        /// </summary>
        /// <param name="_Handle">Handle of 'Main' Form</param>
        /// <param name="_Key">Key to remove</param>
        public void UnregisterHotKey(IntPtr _Handle, Keys _Key)
        {
            // Builds a modifier-free HotKey, so only entries registered without modifiers can
            // match.
            this.UnregisterHotKey(_Handle, new HotKey(XRayOfficeCore.HotKey.HotkeyModifierFlags.NONE, _Key));
        }
        /// <summary>
        /// Overwritten Version of WndProc to get the MessageFragments and filter for hits
        /// </summary>
        /// <param name="m">Message</param>
        protected override void WndProc(ref Message m)
        {
            // The base handling runs first so the form keeps its normal message processing.
            base.WndProc(ref m);
            // Presses that arrive while disabled are ignored rather than forwarded.
            if (m.Msg == 0x0312 && m_isEnabled)
            {
                // WParam carries the id that was registered, which is the dictionary key from
                // RegisterHotKey.
                m_ressourceManager.HitHotKey(m_dictHotKeys[(int)m.WParam]);
            }

        }
    }
}
