using System;

namespace XRayOfficeCore.Messaging
{
    /// <summary>
    /// Infos und Senderinfos des Events das an den Abonnenten delegiert wird.
    /// </summary>
    [Serializable]
    public class ReceiveAboArgs : EventArgs
    {
        /// <summary>
        /// Readonly, so the payload cannot change after construction. It is passed through as
        /// object so that any payload type can be delivered.
        /// </summary>
        public readonly Object Infos;
        public ReceiveAboArgs(Object _Infos)
        {
            Infos = _Infos;
        }

        /// <summary>
        /// Leaves Infos null for events raised without information.
        /// </summary>
        public ReceiveAboArgs()
        {
        }
    }
}
