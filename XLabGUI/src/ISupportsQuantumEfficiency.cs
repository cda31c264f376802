/*
 * Internal contract for objects holding a QuantumEfficiency, with set and delete methods; the
 * property is marked non-browsable.
 */
using System.ComponentModel;
using XLabGUI;

namespace XLabGUI
{
    internal interface ISupportsQuantumEfficiency
    {
        [Browsable(false)]
        QuantumEfficiency QuantumEfficiency
        { get; set; }

        void SetQuantumEfficiency(QuantumEfficiency q);

        void DeleteQuantumEfficiency();
    }
}
