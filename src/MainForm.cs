/*
 * Builds a window where the user picks a serial port, reads the module's settings into a property
 * grid and writes edited settings back. Both buttons go through Exchange, which opens the chosen
 * port for one request and collects the reply. Read builds a fresh DeviceSettings from that reply.
 * Write sends the current object's ReadResponse text and feeds the reply into ProcessResponse. The
 * settings field is shared state: each successful read replaces it, and the grid edits it in
 * place. Errors from the port or from parsing are shown in a message box, and a failed read leaves
 * the previous settings on screen.
 */
using System;
using System.IO.Ports;
using System.Text;
using System.Windows.Forms;

namespace ESMConfigurator
{
    /// <summary>
    /// The main window: the port to the module, the read and write buttons and the settings grid.
    /// </summary>
    class MainForm : Form
    {
        private ComboBox portBox;
        private PropertyGrid grid;
        private DeviceSettings settings;

        public MainForm()
        {
            Text = "Настройка GSM-модуля";
            Size = new System.Drawing.Size(600, 700);

            portBox = new ComboBox();
            portBox.Width = 200;
            // Only ports present when the window opens are listed, and portBox.Text is used as
            // typed or chosen, so an empty or wrong name makes Exchange throw.
            portBox.Items.AddRange(SerialPort.GetPortNames());
            Button readButton = new Button();
            readButton.Text = "Прочитать";
            readButton.AutoSize = true;
            readButton.Click += ReadButtonClick;
            Button writeButton = new Button();
            writeButton.Text = "Записать";
            writeButton.AutoSize = true;
            writeButton.Click += WriteButtonClick;

            FlowLayoutPanel top = new FlowLayoutPanel();
            top.Dock = DockStyle.Top;
            top.AutoSize = true;
            top.Controls.AddRange(new Control[] { portBox, readButton, writeButton });

            // Empty text gives an object with nothing read yet, so the grid has something to show
            // before the first read.
            settings = new DeviceSettings("");
            grid = new PropertyGrid();
            grid.Dock = DockStyle.Fill;
            grid.SelectedObject = settings;

            // The grid is added before the top panel so that, under WinForms docking order, the
            // panel takes its strip first and the filled grid sits below it rather than under it.
            Controls.Add(grid);
            Controls.Add(top);
        }

        private void ReadButtonClick(object sender, EventArgs e)
        {
            try
            {
                // An empty request sends only READ, so the module just reports its current lines,
                // and the grid is repointed at the new object.
                settings = new DeviceSettings(Exchange(""));
                grid.SelectedObject = settings;
            }
            catch (Exception error)
            {
                MessageBox.Show(error.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void WriteButtonClick(object sender, EventArgs e)
        {
            try
            {
                // The module's reply to the written lines is parsed back into the same object,
                // then Refresh redraws the grid with what the module reported.
                settings.ProcessResponse(Exchange(settings.ReadResponse()));
                grid.Refresh();
            }
            catch (Exception error)
            {
                MessageBox.Show(error.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Sends the request's Label=value lines and READ, then returns the module's lines up to OK.
        /// </summary>
        private string Exchange(string request)
        {
            // A new port is opened and closed for each exchange at 9600 baud, 8 data bits, no
            // parity and one stop bit.
            using (SerialPort port = new SerialPort(portBox.Text, 9600, Parity.None, 8, StopBits.One))
            {
                port.ReadTimeout = 3000;
                port.NewLine = "\r\n";
                port.Open();
                port.Write(request + "READ\r\n");
                StringBuilder answer = new StringBuilder();
                // Lines are read until one equals OK, and that line is dropped; if it never comes,
                // ReadLine throws TimeoutException after 3000 ms, which the button handlers
                // report.
                for (string line = port.ReadLine(); line != "OK"; line = port.ReadLine())
                {
                    answer.Append(line).Append("\r\n");
                }
                return answer.ToString();
            }
        }
    }
}
