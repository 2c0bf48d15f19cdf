/*
 * Holds one on/off device setting and converts it to and from a "label=1" or "label=0" line.
 * Parsing a line accepts only the exact texts "0" and "1", and assigning through Enabled marks the
 * setting to be written out.
 */
namespace ESMConfigurator
{
    partial class BoolParameter : ParameterBase
    {
        private bool value;
        private bool defaultValue;
        public BoolParameter(string name, bool defaultValue) : base(name) { this.defaultValue = defaultValue; value = defaultValue; }
        public override bool Validate(string text)    { return text == "0" || text == "1"; }
        public override string Serialize()    { return isEnabled ? label + (value ? "=1" : "=0") : null; }
        public override bool TryAssign(string text)
        {
            string valueText;
            if (!TryExtractValue(text, out valueText) || !Validate(valueText))
            {
                return false;
            }
            Enabled = valueText == "1";
            return true;
        }
        public bool Enabled { get { return value; } set { this.value = value; isEnabled = true; } }
    }
}
