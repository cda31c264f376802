/*
 * Empty type with only a parameterless constructor and no members.
 */
using System;

namespace XLabGUI {
    internal class WhiteSpectrumSource : System.Object {
        public WhiteSpectrumSource() : base() {
        }
    }
}
