/*
 * Declares IDataValueChanged, an interface exposing two plain EventHandler events,
 * DataValueChanged and ForgetMe.
 */
using System;
using System.Windows.Forms;
using de.Bravavex.MELTEFEN.Controls;
using XRayOfficeCore;


namespace XRayOfficeCore.Configuration
{
    public interface IDataValueChanged
    {
        event EventHandler DataValueChanged;

        event EventHandler ForgetMe;
    }
   
}
