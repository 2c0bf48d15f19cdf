/*
 * Builds the fixed set of device settings with their labels, defaults and length limits, finds one
 * by label, and joins the assigned ones into the text that is sent back. Each label must match a
 * DeviceSettings property name exactly, because those properties look up their parameters by their
 * own names.
 */
using System;
using System.Text;

namespace ESMConfigurator
{
    class ParameterCollection
    {
        private ParameterBase[] parameters;

        public ParameterCollection()
        {
            // The array order is the output order of ToText. The defaults here are what the
            // DeviceSettings getters return before anything is assigned.
            parameters = new ParameterBase[]
            {
                new StringParameter("GsmPin", "", 4),
                new BoolParameter("UsePINInMenu", false),
                new StringParameter("UserNumber1", "", 16),
                new StringParameter("UserNumber2", "", 16),
                new StringParameter("UserNumber3", "", 16),
                new StringParameter("UserNumber4", "", 16),
                new BoolParameter("UseSMS", false),
                new BoolParameter("SMSRedirection", false),
                new ByteParameter("CallAttempts", 0),
                new UShortParameter("CanSpeed", 0),
                new UShortParameter("CanModuleId", 0),
                new ByteParameter("KickSens", 0),
                new ByteParameter("MoveSens", 0),
                new ByteParameter("SlopeSens", 0),
                new UShortParameter("BatteryLowVoltage", 0),
                new ShortParameter("BatteryVoltageCalibration", 0),
                new StringParameter("Balans", "", 16),
                new StringParameter("APN", "internet", 32),
                new StringParameter("APNUser", "", 32),
                new StringParameter("APNPassword", "", 32),
                new StringParameter("PrimaryDNS", "8.8.8.8", 15),
                new StringParameter("SecondaryDNS", "8.8.4.4", 15),
                new BoolParameter("IPUseSSL", false),
                new StringParameter("IPServerAddress", "", 32),
                new UShortParameter("IPServerPort", 0),
                new StringParameter("IPServerUser", "", 32),
                new StringParameter("IPServerPassword", "", 32)
            };
        }

        public ParameterBase FindParameter(string name)
        { return Array.Find(parameters, parameter => parameter.Label == name); }

        public void RemoveParameter(string name)
        { parameters = Array.FindAll(parameters, parameter => parameter.Label != name); }

        public string ToText()
        {
            StringBuilder text = new StringBuilder();
            foreach (ParameterBase parameter in parameters)
            {
                string line = parameter.Serialize();
                if (line != null)
                {
                    // Parameters that were never assigned return null and are skipped, and each
                    // written one ends in "\r\n". For example, the result can be
                    // "UseSMS=1\r\nCallAttempts=3\r\n", and it is empty when nothing has been
                    // assigned.
                    text.Append(line).Append("\r\n");
                }
            }
            return text.ToString();
        }

    }

}
