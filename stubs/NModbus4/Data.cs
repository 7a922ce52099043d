// Stands in for NModbus4's Modbus.Data, which no registry here serves: the collections that frmMain
// and the messages use.
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Modbus.Data
{
    /// <summary>Register values, in the order they stand on the line.</summary>
    public class RegisterCollection : Collection<ushort>
    {
        public RegisterCollection(IList<ushort> registers) : base(registers)
        {
        }
    }

    /// <summary>Coil and discrete input states, lowest address first.</summary>
    public class DiscreteCollection : Collection<bool>
    {
        public DiscreteCollection(IList<bool> bits) : base(bits)
        {
        }
    }
}
