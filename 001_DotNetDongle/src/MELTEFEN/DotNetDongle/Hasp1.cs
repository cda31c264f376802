/*
 * Wraps a native dongle object for managed callers. The constructor allocates unmanaged memory,
 * builds the object in place with the chosen login scope and keeps the pointer. Dispose later logs
 * out, destructs and frees it.
 */
using System;
using System.Runtime.InteropServices;

using MELTEFEN.Dongle;

namespace MELTEFEN.DotNetDongle
{
    public partial class Hasp : IDisposable
    {
        /// <summary>
        /// Enumerationstyp für die Login-Methode
        /// </summary>
        public enum LoginScope
        {
            /// <summary>
            /// These values are cast straight to the native LoginScope, so their numbers must match
            /// it.
            /// </summary>
            Hasp_Default  = 0,   //!< lokaler oder Remote-Dongle
            Hasp_no_Remote  = 1 << 14,     //!< lokaler Dongle
            Hasp_no_Local = 1 << 15,      //!< Remote-Dongle
        }

        unsafe private MELTEFEN.Dongle.Hasp* m_pDongle;
        #region Konstruktor & Destruktor
        public unsafe Hasp(LoginScope LoginScope_)
        {
            m_pDongle = null;
            MELTEFEN.Dongle.Hasp* memory = (MELTEFEN.Dongle.Hasp*)Marshal.AllocHGlobal(sizeof(MELTEFEN.Dongle.Hasp));
            MELTEFEN.Dongle.Hasp* dongle = null;
            bool constructed = false;
            // The flag is set only after Construct returns, so the finally frees the block only if
            // Construct throws.
            try
            {
                if (memory != null)
                    dongle = MELTEFEN.Dongle.Hasp.Construct(memory, (MELTEFEN.Dongle.Hasp.LoginScope)LoginScope_);
                constructed = true;
            }
            finally
            {
                if (!constructed)
                    Marshal.FreeHGlobal((IntPtr)memory);
            }
            // If allocation or construction fails, the pointer stays null and ReleaseDongle does
            // nothing.
            m_pDongle = dongle;
        }
        ~Hasp()
        {
            // Dispose(false) does nothing, so only an explicit Dispose call releases the native
            // object.
            Dispose(false);
        }
        unsafe private void ReleaseDongle()
        {
            if (this.m_pDongle != null)
            {
                MELTEFEN.Dongle.Hasp* p = this.m_pDongle;
                // The logout result is checked only after the handle field has been overwritten.
                int code = (int)hasp_logout(p->m_Handle);
                p->m_Handle = 9;
                MELTEFEN.Dongle.Hasp.ThrowExceptionHasp(code);
                p->m_Id = 0;
                MELTEFEN.Dongle.Hasp* p2 = this.m_pDongle;
                if (p2 != null)
                {
                    // The object is destructed in place first, then its AllocHGlobal block is
                    // freed.
                    MELTEFEN.Dongle.Hasp.Destruct(p2);
                    Marshal.FreeHGlobal((IntPtr)p2);
                }
                // Clearing the pointer makes a repeated Dispose call do nothing.
                this.m_pDongle = null;
            }
        }
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // disposing ist true, wenn Dispose aufgerufen wurde
            if (disposing)
                ReleaseDongle();       //Bereinigung durchführen
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion

    } // class Hasp
} // namespace MELTEFEN.DotNetDongle
