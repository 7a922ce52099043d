/*
 * Drives the running main form through a shared App fixture to check product loading, language
 * switching, serial connect and scan, register writes, polling, manual frame sending and the about
 * box. Each test reaches controls, private fields and private handlers by name through App, runs
 * UI work inside app.Run, and waits for delayed effects with App.Until. All tests act on one form
 * and one simulated sensor line. So most tests end by putting back what they changed, often in
 * finally blocks: product 0, Chinese language, a disconnected port. Later tests then start from
 * the same default setup.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using Modbus.Message;
using SensorSPTools.Communication;
using SensorSPTools.CustomControl;
using SensorSPTools.Model;
using Xunit;

namespace SensorSPTools.Tests
{
    /// <summary>
    /// Tests in the "App" collection never run in parallel with each other, which matters because
    /// every test here changes the same form and serial port.
    /// </summary>
    [Collection("App")]
    public class ProgramTests
    {
        private readonly App app;

        public ProgramTests(App app)
        {
            this.app = app;
        }

        /// <summary>
        /// Returns the combo box's items as display strings, read inside app.Run so the control is
        /// touched the way the form expects.
        /// </summary>
        private string[] Items(string combo) => app.Run(() => app.Control<ComboBox>(combo).Items.Cast<object>().Select(i => i.ToString()).ToArray());

        /// <summary>
        /// Each VariableShow in the point panel becomes either its value text or "name unit"; a
        /// point with no unit still gives a trailing space, as in the product 1 expectation below.
        /// </summary>
        private string[] Points(bool withValues = false) => app.Run(() => app.Control<FlowLayoutPanel>("flPointValue").Controls.Cast<VariableShow>()
            .Select(v => withValues ? v.ValueText : v.VarText + " " + v.UnitText).ToArray());

        /// <summary>
        /// Text of the log box that manual sends write their numbered [Send] and [Rcv] lines into.
        /// </summary>
        private string Log => app.Text("rchLog");

        [Fact]
        public void StartLoadsTheProductListAndTheSettings()
        {
            app.Product(0);
            Assert.Equal(new[] { "温湿度变送器", "光照度报警变送器" }, Items("cmbProChoice"));
            // Product 0 shows two points, each written as name, space and unit.
            Assert.Equal(new[] { "温度 ℃", "湿度 %RH" }, Points());
            Assert.Equal(new[] { "2", "3", "5", "10", "20", "30" }, Items("cmbPollInterval"));
            // Ten is the poll interval chosen at start, out of the six offered.
            Assert.Equal("10", app.Text("cmbPollInterval"));
            Assert.Equal(app.Lang("lang_btnSPOpenClose"), app.Text("btnSPOpenClose"));
        }

        [Fact]
        public void ProductChoiceSetsPointsBaudRatesAndAddressRange()
        {
            // Product 1 brings its own points, baud rate list with 9600 preselected, and a slave
            // address range of 1 to 247; only its second point has ValueEnable set.
            app.Product(1);
            Assert.Equal(new[] { "光照度 Lux", "报警输出 " }, Points());
            Assert.Equal(new[] { "4800", "9600", "19200" }, Items("cmbBaudRate"));
            Assert.Equal("9600", app.Text("cmbBaudRate"));
            Assert.Equal(new[] { 1m, 247m }, app.Run(() => new[] { app.Control<NumericUpDown>("numSlaveAddr").Minimum, app.Control<NumericUpDown>("numSlaveAddr").Maximum }));
            Assert.Equal(new[] { false, true }, app.Run(() => app.Control<FlowLayoutPanel>("flPointValue").Controls.Cast<VariableShow>().Select(v => v.ValueEnable).ToArray()));
            // Switches back to product 0 so later tests see the default point list.
            app.Product(0);
        }

        [Fact]
        public void LanguageSwitchChangesCaptionsNamesAndTheSavedSetting()
        {
            app.Product(0);
            try
            {
                // Choosing English saves the language to Config/Config.json as "False"; the test
                // waits for the file because the write may not be done when the click returns.
                app.Call("englishToolStripMenuItem_Click", app.Run(() => app.Control<ToolStripMenuItem>("englishToolStripMenuItem")));
                App.Until(() => File.ReadAllText("Config/Config.json").Contains("\"False\""));
                Assert.Equal("Serial port", app.Text("grpSPSet"));
                Assert.Equal("Connect", app.Text("btnSPOpenClose"));
                Assert.Equal("Temperature and humidity transmitter", app.Text("cmbProChoice"));
                Assert.Equal(new[] { "Temperature ℃", "Humidity %RH" }, Points());
                // Forcing zhFlag to true and rereading the config shows that initLanguageConfig
                // takes the saved English setting, turning the flag back to false.
                frmMain.zhFlag = true;
                app.Call("initLanguageConfig");
                App.Until(() => !frmMain.zhFlag);
            }
            finally
            {
                // Switching back to Chinese in finally keeps the rest of the suite on Chinese
                // captions even if an assertion above failed.
                app.Call("中文ToolStripMenuItem_Click", app.Run(() => app.Control<ToolStripMenuItem>("中文ToolStripMenuItem")));
                App.Until(() => File.ReadAllText("Config/Config.json").Contains("\"True\""));
            }
            Assert.Equal("串口连接", app.Text("grpSPSet"));
            Assert.Equal("温湿度变送器", app.Text("cmbProChoice"));
        }

        [Fact]
        public void LanguageSwitchWithNoProductFileChangesTheCaptions()
        {
            // Emptying the private productJson field stands for having no product data; the
            // language change must still update the group captions.
            var productJson = typeof(frmMain).GetField("productJson", BindingFlags.NonPublic | BindingFlags.Instance);
            // The original JSON is kept so finally can put it back before the Chinese switch
            // reloads product names.
            string json = app.Run(() => app.Control<string>("productJson"));
            app.Run(() => productJson.SetValue(app.Form, ""));
            try
            {
                // SingleCheck is called directly with the English menu item, instead of the click
                // handler used elsewhere.
                app.Run(() => app.Form.GetType().GetMethod("SingleCheck", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(app.Form, new object[] { app.Control<ToolStripMenuItem>("englishToolStripMenuItem") }));
                Assert.Equal("Serial port", app.Text("grpSPSet"));
            }
            finally
            {
                app.Run(() => productJson.SetValue(app.Form, json));
                app.Call("中文ToolStripMenuItem_Click", app.Run(() => app.Control<ToolStripMenuItem>("中文ToolStripMenuItem")));
                // Both the restored product name and the saved "True" setting must appear before
                // the next test runs.
                App.Until(() => app.Text("cmbProChoice") == "温湿度变送器" && File.ReadAllText("Config/Config.json").Contains("\"True\""));
            }
        }

        [Fact]
        public void ConnectAfterSwitchingToEnglishOpensThePort()
        {
            app.Sensor();
            app.Disconnect();
            app.Call("englishToolStripMenuItem_Click", app.Run(() => app.Control<ToolStripMenuItem>("englishToolStripMenuItem")));
            try
            {
                // Connecting only after the English caption shows proves that opening the port
                // works whichever language the button shows.
                App.Until(() => app.Text("btnSPOpenClose") == "Connect");
                app.Connect();
                Assert.True(ModbusManager.Instance.IsConnect);
                Assert.Equal("Disconnect", app.Text("btnSPOpenClose"));
                app.Disconnect();
            }
            finally
            {
                app.Call("中文ToolStripMenuItem_Click", app.Run(() => app.Control<ToolStripMenuItem>("中文ToolStripMenuItem")));
                App.Until(() => app.Text("btnSPOpenClose") == "连接");
            }
        }

        [Fact]
        public void ConnectLocksTheFramingAndDisconnectFreesIt()
        {
            app.Sensor();
            app.Connect();
            Assert.True(ModbusManager.Instance.IsConnect);
            // While connected the port combo is disabled, so the port cannot change under an open
            // connection.
            Assert.False(app.Run(() => app.Control<ComboBox>("cmbSP").Enabled));
            // Some file under Logs must record the connect message with the test port and 9600
            // baud.
            Assert.Contains(Directory.GetFiles("Logs").Select(File.ReadAllText), t => t.Contains($"串口{App.Port}已连接!波特率:9600"));
            app.Disconnect();
            Assert.False(ModbusManager.Instance.IsConnect);
            Assert.True(app.Run(() => app.Control<ComboBox>("cmbSP").Enabled));
        }

        [Fact]
        public void APortThatFailsToOpenSaysSo()
        {
            app.Disconnect();
            // A port name that does not exist; opening fails, the error appears as a message box
            // and the button keeps its connect caption.
            app.Run(() => app.Control<ComboBox>("cmbSP").Text = "/dev/ttyUSB-none");
            app.Call("btnSPOpenClose_Click");
            Assert.Equal("串口/dev/ttyUSB-none打开失败", app.Box());
            Assert.Equal(app.Lang("lang_btnSPOpenClose"), app.Text("btnSPOpenClose"));
        }

        [Fact]
        public void ScanFindsTheAddressAndTheBaudRate()
        {
            app.Product(0);
            // The simulated sensor answers only at address 5 and 19200 baud, so the scan must find
            // both values rather than use the defaults.
            app.Sensor(5, 19200);
            app.Disconnect();
            app.Run(() => app.Control<ComboBox>("cmbSP").Text = App.Port);
            app.Call("btnScanDev_Click");
            Assert.Equal(string.Format(app.Lang("lang_Info_ScanSuccess"), 5, 19200), app.Box(15));
            Assert.Equal("19200", app.Text("cmbBaudRate"));
            // A successful scan leaves the port open with the connected caption, and the scan
            // button only becomes usable again afterwards.
            App.Until(() => app.Text("btnSPOpenClose") == app.Lang("lang_btnSPOpenClose1"));
            App.Until(() => app.Run(() => app.Control<Button>("btnScanDev").Enabled));
            app.Disconnect();
        }

        [Fact]
        public void ScanWithNoSensorSaysSo()
        {
            app.Product(1);
            // With the simulated line stopped nothing replies, so the scan has to end with the
            // failure message.
            app.StopLine();
            app.Disconnect();
            app.Run(() => app.Control<ComboBox>("cmbSP").Text = App.Port);
            app.Call("btnScanDev_Click");
            Assert.Equal(app.Lang("lang_Info_ScanFaild"), app.Box(15));
            app.Product(0);
        }

        [Theory]
        [InlineData(0, false)]
        [InlineData(1, false)]
        [InlineData(0, true)]
        [InlineData(1, true)]
        public async Task SetWritesTheAddressAndTheNextReadReachesIt(int product, bool baudRateFirst)
        {
            app.Product(product);
            app.Sensor();
            app.Disconnect();
            app.Run(() => app.Control<ComboBox>("cmbSP").Text = App.Port);
            // Scanning against the default sensor finds address 1 at 9600 baud and leaves the port
            // open for the writes.
            app.Call("btnScanDev_Click");
            Assert.Equal(string.Format(app.Lang("lang_Info_ScanSuccess"), 1, 9600), app.Box(15));
            app.Run(() => app.Control<NumericUpDown>("numSlaveAddr").Value = 7);
            var configInfos = typeof(frmMain).GetField("configInfos", BindingFlags.NonPublic | BindingFlags.Instance);
            var given = app.Run(() => app.Control<List<ConfigParams>>("configInfos"));
            var order = new[] { "lang_lblSlaveAddr", "lang_lblBaudRate" };
            if (baudRateFirst)
            {
                // A product whose baud rate comes before its address in the config.
                app.Run(() => configInfos.SetValue(app.Form, given.AsEnumerable().Reverse().ToList()));
                order = order.Reverse().ToArray();
            }
            // Set writes the config entries in configInfos order and shows one success box per
            // entry, so the expected order flips with the list.
            app.Call("btnSet_Click");
            try
            {
                Assert.Equal(string.Format(app.Lang("lang_Info_SetSuccess"), app.Lang(order[0])), app.Box());
                Assert.Equal(string.Format(app.Lang("lang_Info_SetSuccess"), app.Lang(order[1])), app.Box());
            }
            finally
            {
                // Restores the original list even if the success boxes differ.
                app.Run(() => configInfos.SetValue(app.Form, given));
            }
            // After the write the sensor answers at address 7 with 7 in register 0x0100, and
            // address 1 no longer gives a reply.
            Assert.Equal(7, (await ModbusManager.Instance.ReadHolding(0x03, 7, 0x0100, 1)).Data[0]);
            Assert.Null(await ModbusManager.Instance.ReadHolding(0x03, 1, 0x0100, 1));
            app.Disconnect();
            app.Product(0);
        }

        [Theory]
        [InlineData(0, "25.3", "61.2")]
        [InlineData(1, "1350", "True")]
        public void AutoRefreshShowsEachPoint(int product, string first, string second)
        {
            app.Product(product);
            app.Sensor();
            app.Connect();
            // A 2 second interval lets the values show up within App.Until's wait.
            app.Run(() => app.Control<ComboBox>("cmbPollInterval").SelectedItem = "2");
            app.Run(() => app.Control<CheckBox>("chbAutoRefresh").Checked = true);
            try
            {
                // For product 0 the raw 253 from register 0 appears as "25.3" after dividing by
                // ten; product 1 shows the raw reading and the alarm state as "True".
                App.Until(() => Points(true).SequenceEqual(new[] { first, second }));
            }
            finally
            {
                app.Run(() => app.Control<CheckBox>("chbAutoRefresh").Checked = false);
                app.Run(() => app.Control<ComboBox>("cmbPollInterval").SelectedItem = "10");
                app.Disconnect();
                app.Product(0);
            }
        }

        /// <summary>
        /// With CRC checked the two checksum bytes are added to the typed bytes; unchecked, the
        /// text must already end in its checksum and is sent unchanged.
        /// </summary>
        [Theory]
        [InlineData("01 03 00 00 00 01", true, "01 03 00 00 00 01 84 0A", "01 03 02 00 FD 79 C5")]
        [InlineData("01060000000A09CD", false, "01 06 00 00 00 0A 09 CD", "01 06 00 00 00 0A 09 CD")]
        [InlineData("01 10 00 01 00 01 02 00 07", true, "01 10 00 01 00 01 02 00 07 E6 43", "01 10 00 01 00 01 50 09")]
        [InlineData("01 0F 00 00 00 01 01 01", true, "01 0F 00 00 00 01 01 01 EF 57", "01 0F 00 00 00 01 94 0B")]
        public void ManualSendLogsTheReplyAndKeepsTheHistory(string text, bool crc, string sent, string reply)
        {
            app.Sensor();
            app.Connect();
            // Clearing the log makes this exchange the first entry, so both lines carry the number
            // 1 and the send line starts the log.
            app.Call("btnClear_Click");
            app.Run(() => app.Control<CheckBox>("chbCheck").Checked = crc);
            app.Run(() => app.Control<ComboBox>("cmbSendText").Text = text);
            app.Call("btnSend_Click");
            App.Until(() => Log.Contains("[Rcv]"));
            Assert.StartsWith($"1 [Send]:{sent}", Log);
            Assert.Contains($"1 [Rcv]:{reply}", Log);
            // The sent text is kept in the send combo's history.
            Assert.Contains(text, Items("cmbSendText"));
            app.Disconnect();
        }

        /// <summary>
        /// Cases: a non-hex character, a frame too short without a CRC, and function code 07 with
        /// CRC checked; each gets its own message box.
        /// </summary>
        [Theory]
        [InlineData("01 0G", false, "lang_Info_InputHexFormat")]
        [InlineData("01 03", false, "lang_Info_ModbusLengthLimit")]
        [InlineData("01 07", true, "lang_Info_SendModbusFormat")]
        public void ManualSendRefusesWhatIsNoModbusFrame(string text, bool crc, string message)
        {
            app.Sensor();
            app.Connect();
            app.Run(() => app.Control<CheckBox>("chbCheck").Checked = crc);
            app.Run(() => app.Control<ComboBox>("cmbSendText").Text = text);
            app.Call("btnSend_Click");
            // All three messages are formatted with the argument 3.
            Assert.Equal(string.Format(app.Lang(message), 3), app.Box());
            app.Disconnect();
        }

        [Fact]
        public async Task ReadsWithoutAValidReplyGiveNull()
        {
            app.Sensor();
            app.Connect();
            // Address 9 is not the sensor's address 1, so the read gives null.
            Assert.Null(await ModbusManager.Instance.ReadHolding(0x03, 9, 0x0000, 1));
            // A register the sensor does not serve also gives null.
            Assert.Null(await ModbusManager.Instance.ReadHolding(0x03, 1, 0x0050, 1));
            // A hand-built frame whose last two bytes are zero instead of a CRC gets no valid
            // reply.
            Assert.Null(await ModbusManager.Instance.SendMsg<ReadHoldingInputRegistersResponse>(new byte[] { 1, 3, 0, 0, 0, 1, 0, 0 }));
            // A normal read of register 0 at address 1 still returns 253, showing the line itself
            // works.
            Assert.Equal(253, (await ModbusManager.Instance.ReadHolding(0x03, 1, 0x0000, 1)).Data[0]);
            app.Disconnect();
        }

        [Fact]
        public void LinkWatchResetsTheUiWhenThePortGoesAway()
        {
            app.Sensor();
            app.Connect();
            // Stopping the line while connected must make the link watch reset the caption and
            // re-enable the port combo within the longer wait of 8.
            app.StopLine();
            App.Until(() => app.Text("btnSPOpenClose") == app.Lang("lang_btnSPOpenClose"), 8);
            Assert.True(app.Run(() => app.Control<ComboBox>("cmbSP").Enabled));
        }

        [Fact]
        public void AboutShowsTheNameAndVersion()
        {
            app.Call("btnAbout_Click");
            Form about = null;
            // The about form opens separately, so the test polls Application.OpenForms until one
            // appears.
            App.Until(() => (about = app.Run(() => Application.OpenForms.OfType<frmAbout>().FirstOrDefault())) != null);
            Assert.Equal(app.Lang("lang_btnAbout"), app.Run(() => about.Text));
            Assert.Contains(app.Run(() => about.Controls.Cast<Control>().Select(c => c.Text).ToArray()), t => t.EndsWith("1.0.0"));
            // Closing it keeps later tests from finding a stale about window.
            app.Run(() => about.Close());
        }
    }
}
