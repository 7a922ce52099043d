using SensorSPTools.CustomControl;

namespace SensorSPTools.Model
{
    /// <summary>
    /// A variable of the chosen product together with the control that shows its value.
    /// </summary>
    public class PointInfo
    {
        public VariableShow variableShow { get; set; }

        public string VarNameC { get; set; }

        public string VarNameE { get; set; }

        public string DataLen { get; set; }

        public string AcqFormula { get; set; }

        public string FunctionCode { get; set; }

        public string RegisterStartAddr { get; set; }
    }
}
