/*
 * Holds one byte-sized device setting: it parses the value from a "label=value" line and writes it
 * back with invariant-culture digits. The value is written only once it has been set through Value
 * or through a line that parsed successfully.
 */
using System.Globalization;

namespace ESMConfigurator
{
    partial class ByteParameter : ParameterBase
    {
        private byte value;
        private byte defaultValue;
        public ByteParameter(string name, byte defaultValue) : base(name) { this.defaultValue = defaultValue; value = defaultValue; }
        /// <summary>
        /// Only a leading sign is allowed besides the digits: "+7" passes, while " 7" and "256"
        /// fail and leave the value unchanged.
        /// </summary>
        public override bool Validate(string text)    { byte parsed; return byte.TryParse(text, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out parsed); }
        public override string Serialize()    { return isEnabled ? label + "=" + value.ToString(CultureInfo.InvariantCulture) : null; }
        public override bool TryAssign(string text)
        {
            string valueText;
            if (!TryExtractValue(text, out valueText) || !Validate(valueText))
            {
                return false;
            }
            Value = byte.Parse(valueText, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture);
            return true;
        }
        public byte Value { get { return value; } set { this.value = value; isEnabled = true; } }
    }
}
