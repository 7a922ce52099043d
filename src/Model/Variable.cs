namespace SensorSPTools.Model
{
    /// <summary>
    /// A measured variable of a product: read with FunctionCode (01 to 04) from RegisterStartAddr
    /// (hex text); AcqFormula, when set, turns the raw value {0} into the shown one.
    /// </summary>
    public class Variable
    {
        public string VariableNameC { get; set; }

        public string variableNameE { get; set; }

        public string Unit { get; set; }

        public string RwMode { get; set; }

        public string DataLen { get; set; }

        public string AcqFormula { get; set; }

        public string FunctionCode { get; set; }

        public string RegisterStartAddr { get; set; }
    }
}
