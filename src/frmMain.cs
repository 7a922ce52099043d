/*
 * Main window of a serial-port Modbus debugging tool for sensors. On load it reads
 * Product/ProductConfig.json, decrypts it with PC1_128, deserializes the JSON into product types
 * and lists them with images in an owner-drawn combo box. Picking a product fills the baud-rate
 * choices and slave-address limits and creates one VariableShow control per variable. Connecting
 * stores a new ModbusManager in the static ModbusManager.Instance, which the scan, set, manual
 * send and polling handlers all use; each of them posts an async lambda to the UI thread, and
 * scan, set and send refuse to run while auto refresh is checked. The static zhFlag, saved through
 * ConfigHelper, chooses Chinese or English product and variable names; the connect button's
 * caption doubles as the connection state, so it must match the LanguageManager strings.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Modbus.Device;
using Modbus.Message;
using Newtonsoft.Json;
using SensorSPTools.Common;
using SensorSPTools.Communication;
using SensorSPTools.Config;
using SensorSPTools.CustomControl;
using SensorSPTools.Language;
using SensorSPTools.Model;

namespace SensorSPTools
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Key handed to PC1_128.DecryptInit in Decrypt when the product configuration file is
        /// decrypted.
        /// </summary>
        private byte[] KEY = new byte[] {
                0x00,   0x00,   0x00,   0x00,   0x00,   0x00,   0x00,   0x00,
                0x00,   0x00,   0x00,   0x00,   0x00,   0x00,   0x00,   0x00 };
        /// <summary>
        /// One PointInfo per variable of the selected product, in JSON order; rebuilt on each
        /// product change and walked by tim_Polling_Tick and UIlanguageChange.
        /// </summary>
        private List<PointInfo> points = new List<PointInfo>();
        /// <summary>
        /// Configuration parameters of the selected product; btnScanDev_Click looks up the
        /// "slaveAddr" entry and btnSet_Click writes every entry whose RwMode is "2".
        /// </summary>
        private List<ConfigParams> configInfos = new List<ConfigParams>();
        /// <summary>
        /// Product types loaded from the JSON; a product is found again by comparing its name in
        /// the current language with the combo text.
        /// </summary>
        private List<ProdectType> prodectTypes = new List<ProdectType>();
        /// <summary>
        /// Product matched by the last product selection; btnScanDev_Click reads its BroadAddr.
        /// </summary>
        private ProdectType currentProduct = new ProdectType();

        /// <summary>
        /// Relative folder and file name combined into Product/ProductConfig.json under the working
        /// directory.
        /// </summary>
        public const string Product_Dir = "Product";
        public const string Product_Info_Json = "ProductConfig.json";
        /// <summary>
        /// Folder under the working directory holding the product images named by ImageName;
        /// created on load if absent.
        /// </summary>
        public const string Image_Dir = "Image";

        /// <summary>
        /// True selects Chinese names; set from the saved Lang value in the constructor and by the
        /// language menu.
        /// </summary>
        public static bool zhFlag = true;
        /// <summary>
        /// Port chosen at startup by UIUnit; cmbSP_DropDown tries to reselect it after each rescan.
        /// </summary>
        string currentSPCom = "";
        string currentBaudRate = "";
        string currentData = "";
        Parity currentParity = Parity.None;
        StopBits currentStop = StopBits.One;
        /// <summary>
        /// Slave address used by polling and by btnSet_Click; 0 makes btnSet_Click fall back to the
        /// spinner value.
        /// </summary>
        byte currentSlaveAddr;

        /// <summary>
        /// Manually sent hex strings in send order, created with the argument 10.
        /// </summary>
        ListLengh<string> lisManualSend = new ListLengh<string>(10);
        /// <summary>
        /// Copy of lisManualSend in reverse order, so the newest string is listed first in
        /// cmbSendText.
        /// </summary>
        ListLengh<string> lisSourceManualSend = new ListLengh<string>(10);

        /// <summary>
        /// Decrypted JSON text kept so SingleCheck can rebuild the product list in the other
        /// language without reading and decrypting the file again.
        /// </summary>
        string productJson = "";
        /// <summary>
        /// Number printed before each log entry; only Send entries advance it, and it is reset by
        /// the log clear button and on reaching 100.
        /// </summary>
        int logIndex = 0;

        /// <summary>
        /// Static handle to this form, assigned in the constructor.
        /// </summary>
        public static frmMain frm;

        public static ConfigHelper configHelper = new ConfigHelper();
        public frmMain()
        {
            // Controls must exist before anything touches them; the Serilog wrapper is created
            // here because every later handler logs its errors through it.
            InitializeComponent();
            frm = this;
            SerilogWrapper.instance = new SerilogWrapper();
            LanguageManager.intance = new LanguageManager();
            LanguageManager.intance.langInit();
            // Sets zhFlag before frmMain_Load builds product names, so the list starts in the
            // saved language.
            initLanguageConfig();
        }

        /// <summary>
        /// Creates the image folder, loads the product list if the config file exists, then UIUnit
        /// selects defaults and UIlanguageChange sets the captions. An exception anywhere,
        /// including in decryption or JSON parsing, is only logged and also skips UIUnit and
        /// UIlanguageChange, leaving the serial controls unset; a missing file just leaves the
        /// product list empty.
        /// </summary>
        private void frmMain_Load(object sender, EventArgs e)
        {
            try
            {
                string dirPath = @"./" + Image_Dir;
                if (!Directory.Exists(dirPath))
                {
                    Directory.CreateDirectory(dirPath);
                }
                string path = Path.Combine(Product_Dir, Product_Info_Json);
                if (File.Exists(path))
                {

                    byte[] fileBuf = FileContent(path);

                    // The whole file length is passed as count, so the entire file is decrypted as
                    // one buffer instead of the 16-byte default.
                    byte[] data = Decrypt(fileBuf, fileBuf.Length);

                    productJson = System.Text.Encoding.UTF8.GetString(data);
                    var configs = JsonConvert.DeserializeObject<ProductInfo>(productJson);

                    foreach (var item in configs.prodectType)
                    {
                        this.prodectTypes.Add(item);
                        // Each item pairs the name in the current language with the image from
                        // Image\ImageName; GetImage gives null for an image that cannot be loaded,
                        // and cmbProChoice_DrawItem then draws only the text.
                        cmbProChoice.Items.Add(new MyItem(zhFlag ? item.ProductName : item.ProductNameEn, GetImage(dirPath + "\\" + item.ImageName)));
                    }
                }
                //初始调用
                UIUnit();
                UIlanguageChange();
            }
            catch (Exception ex)
            {
                SerilogWrapper.instance.Error("[frmMain_Load] ", ex);
            }
        }
        /// <summary>
        /// Reads the whole file with one Read call into a buffer sized to the stream length; any
        /// error reaches the caller, frmMain_Load.
        /// </summary>
        byte[] FileContent(string fileName)
        {

            using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            {
                try
                {
                    //创建文件长度的buffer
                    byte[] bytes = new byte[fs.Length];
                    fs.Read(bytes, 0, (int)fs.Length);
                    return bytes;
                }
                catch (Exception eeException)
                {
                    throw eeException;
                }
            }
        }
        /// <summary>
        /// Copies buf into a new buffer of count bytes and decrypts it with PC1_128 under KEY.
        /// count must be at least buf.Length or CopyTo throws; a 100-byte file passed with count
        /// 100 fits exactly, while the default 16 fits only buffers of up to 16 bytes. Errors reach
        /// the caller.
        /// </summary>
        byte[] Decrypt(byte[] buf, int count = 16)
        {
            byte[] buff = new byte[count];
            try
            {

                buf.CopyTo(buff, 0);
                PC1_128 cipher = new PC1_128();

                cipher.DecryptInit(KEY);
                return cipher.DecryptBlock(buff);
            }
            catch (Exception eeException)
            {
                throw eeException;
            }
        }
        /// <summary>
        /// 生成文件
        /// </summary>
        /// <param name="FileBuf"></param>
        /// <param name="fileName"></param>
        public void CreateFile(byte[] FileBuf, string fileName)
        {
            // FileMode.Create truncates an existing file, so FileBuf replaces the old content
            // entirely; any failure reaches the caller.
            try
            {
                //创建文件,如果文件已存在则覆盖
                FileStream fs = new FileStream(fileName, FileMode.Create);
                fs.Write(FileBuf, 0, FileBuf.Length);
                fs.Close();
            }
            catch (Exception)
            {
                throw;
            }
        }
        private void initLanguageConfig()
        {
            // Blocks on the asynchronous config read with .Result, so it completes before the form
            // loads.
            var value = configHelper.GetConfigCoreAsync().Result.Lang;
            //默认中文
            if (string.Equals(value, "false", StringComparison.CurrentCultureIgnoreCase))
            {
                zhFlag = false;
            }
            else
            {
                zhFlag = true;
            }

        }
        /// <summary>
        /// UI语言变化
        /// </summary>
        void UIlanguageChange()
        {

            // Every caption comes from LanguageManager by key, so this must run again after each
            // language switch.
            this.Text = LanguageManager.intance.AllLangFun("lang_MainText");

            //第一栏
            语言ToolStripMenuItem.Text = LanguageManager.intance.AllLangFun("lang_languageMenu");
            中文ToolStripMenuItem.Text = LanguageManager.intance.AllLangFun("lang_Menu1");
            englishToolStripMenuItem.Text = LanguageManager.intance.AllLangFun("lang_Menu2");


            //grpMain
            this.grpProChioce.Text = LanguageManager.intance.AllLangFun("lang_grpProChioce");
            this.grpSPSet.Text = LanguageManager.intance.AllLangFun("lang_grpSPSet");
            this.lblSP.Text = LanguageManager.intance.AllLangFun("lang_lblSP");
            this.lblBaudRate.Text = LanguageManager.intance.AllLangFun("lang_lblBaudRate");
            this.lblDPS.Text = LanguageManager.intance.AllLangFun("lang_lblDPS");
            this.lblSlaveAddr.Text = LanguageManager.intance.AllLangFun("lang_lblSlaveAddr");
            // The connect button caption follows the live connection state; btnSPOpenClose_Click
            // and tim_spconnect_Tick decide open or close by comparing this text.
            this.btnSPOpenClose.Text = LanguageManager.intance.AllLangFun(ModbusManager.Instance != null && ModbusManager.Instance.IsConnect ? "lang_btnSPOpenClose1" : "lang_btnSPOpenClose");
            this.btnScanDev.Text = LanguageManager.intance.AllLangFun("lang_btnScanDev");
            this.btnSet.Text = LanguageManager.intance.AllLangFun("lang_btnSet");
            this.chbAutoRefresh.Text = LanguageManager.intance.AllLangFun("lang_chbAutoRefresh");
            this.lblInterval.Text = LanguageManager.intance.AllLangFun("lang_lblInterval");
            this.lblPers.Text = LanguageManager.intance.AllLangFun("lang_lblPers");
            this.grpPointValue.Text = LanguageManager.intance.AllLangFun("lang_grpPointValue");


            //grpRight
            this.btnClear.Text = LanguageManager.intance.AllLangFun("lang_btnClear");
            this.btnAbout.Text = LanguageManager.intance.AllLangFun("lang_btnAbout");
            this.grpSend.Text = LanguageManager.intance.AllLangFun("lang_grpSend");
            this.chbCheck.Text = LanguageManager.intance.AllLangFun("lang_chbCheck");
            this.btnSend.Text = LanguageManager.intance.AllLangFun("lang_btnSend");
            this.lblInfo.Text = LanguageManager.intance.AllLangFun("lang_lblInfo");

            // Variable labels switch between the Chinese and English names stored on each
            // PointInfo, because cmbProChoice_SelectedIndexChanged creates them with the Chinese
            // name.
            foreach (var item in points)
            {
                if (zhFlag)
                {
                    item.variableShow.VarText = item.VarNameC;
                }
                else
                {
                    item.variableShow.VarText = item.VarNameE;
                }
            }
        }
        #region
        /// <summary>
        /// Selecting product 0 fires cmbProChoice_SelectedIndexChanged, which fills cmbBaudRate and
        /// the slave-address limits; that has to happen before cmbBaudRate.Text and
        /// numSlaveAddr.Minimum are read below.
        /// </summary>
        private void UIUnit()
        {
            if (cmbProChoice.Items.Count > 0)
            {
                cmbProChoice.SelectedIndex = 0;

            }
            //串口连接
            comUnit();
            if (cmbSP.Items.Count > 0)
            {
                cmbSP.SelectedIndex = 0;
            }
            currentSPCom = cmbSP.Text;
            currentBaudRate = cmbBaudRate.Text;
            // With the designer items this selects data bits "8", parity "NONE" and stop bits "1".
            cmbData.SelectedIndex = 1;
            cmbParity.SelectedIndex = 0;
            cmbStop.SelectedIndex = 0;

            currentData = cmbData.Text;
            currentParity = unitParity(cmbParity.Text);
            currentStop = unitStopBit(cmbStop.Text);

            // Starts at the spinner minimum, which a product's "slaveAddr" range may have raised.
            numSlaveAddr.Value = numSlaveAddr.Minimum;
            currentSlaveAddr = (Byte)numSlaveAddr.Value;

            中文ToolStripMenuItem.Checked = zhFlag;
            englishToolStripMenuItem.Checked = !zhFlag;

            //PollInterval
            var PollInterval = configHelper.GetConfigCoreAsync().Result.PollInterval;
            cmbPollInterval.Items.Clear();
            cmbPollInterval.Items.AddRange(PollInterval.ToArray());
            var idx = PollInterval.FindIndex(tx => int.Parse(tx) >= 10);
            cmbPollInterval.SelectedIndex = idx;
        }

        /// <summary>
        /// 校验位转换
        /// </summary>
        /// <param name="parity"></param>
        /// <returns></returns>
        private Parity unitParity(string parity)
        {
            // Case-sensitive mapping of the combo text; "NONE", lowercase text and unknown text
            // all give Parity.None.
            Parity finalParity = Parity.None;
            switch (parity)
            {
                case "EVEN":
                    finalParity = Parity.Even;
                    break;
                case "ODD":
                    finalParity = Parity.Odd;
                    break;
                case "MARK":
                    finalParity = Parity.Mark;
                    break;
                case "SPACE":
                    finalParity = Parity.Space;
                    break;
                default:
                    break;
            }

            return finalParity;
        }

        /// <summary>
        /// 停止位转换
        /// </summary>
        /// <param name="stopBits"></param>
        /// <returns></returns>
        private StopBits unitStopBit(string stopBits)
        {
            // "1" and any unlisted text give StopBits.One; the designer list offers only "1" and
            // "2".
            StopBits finalStopBits = StopBits.One;
            switch (stopBits)
            {
                case "0":
                    finalStopBits = StopBits.None;
                    break;
                case "2":
                    finalStopBits = StopBits.Two;
                    break;
                case "1.5":
                    finalStopBits = StopBits.OnePointFive;
                    break;
                default:
                    break;
            }

            return finalStopBits;
        }
        /// <summary>
        /// 串口扫描
        /// </summary>
        private void comUnit()
        {
            try
            {
                // Rebuilds the port list on each call; Array.Sort compares strings, so "COM10"
                // sorts before "COM2".
                cmbSP.Items.Clear();
                string[] ports = SerialPort.GetPortNames();
                Array.Sort(ports);
                cmbSP.Items.AddRange(ports);
            }
            catch (Exception ex)
            {
                SerilogWrapper.instance.Error("comUnit ERROR! ", ex);
            }
        }


        /// <summary>
        /// 绑定参数并UI启用
        /// </summary>
        /// <param name="Range"></param>
        /// <param name="comboBox"></param>
        private void configInitControl(List<string> Range, ComboBox comboBox, bool enable)
        {
            // Each Range entry is split on ':', and its second part becomes the visible item, e.g.
            // "3:9600:default" shows "9600" and is selected because it contains "default". An
            // entry without a colon throws, which is logged and leaves the remaining entries and
            // the Enabled state untouched.
            try
            {
                int i = 0;
                comboBox.Items.Clear();
                foreach (var item in Range)
                {
                    comboBox.Items.Add(item.Split(':')[1]);//显示多少倍的值
                    if (item.Contains("default"))
                    {
                        // The baud-rate handler is detached during this programmatic selection so
                        // its poll-interval warning does not run while the product is being set
                        // up.
                        cmbBaudRate.SelectedIndexChanged -= this.cmbBaudRate_SelectedIndexChanged;
                        comboBox.SelectedIndex = i;
                        cmbBaudRate.SelectedIndexChanged += this.cmbBaudRate_SelectedIndexChanged;
                    }
                    i++;
                }
                // enable comes from RwMode "2", so the combo is editable only for a writable
                // baud-rate parameter.
                comboBox.Enabled = enable;
            }
            catch (Exception ex)
            {
                SerilogWrapper.instance.Error("configInitControl ERROR! ", ex);
            }

        }

        /// <summary>
        /// Connected locks product choice and the port, data, parity and stop combos; baud rate and
        /// slave address stay editable for btnSet_Click. Disconnecting unchecks auto refresh, whose
        /// handler stops tim_Polling.
        /// </summary>
        private void spbtnStatus(bool connected)
        {
            if (connected)
            {
                btnSPOpenClose.Text = LanguageManager.intance.AllLangFun("lang_btnSPOpenClose1");
                btnSPOpenClose.BackColor = Color.BurlyWood;
                this.cmbProChoice.Enabled = false;
            }
            else
            {
                btnSPOpenClose.Text = LanguageManager.intance.AllLangFun("lang_btnSPOpenClose");
                btnSPOpenClose.BackColor = Color.LightSteelBlue;
                this.cmbProChoice.Enabled = true;
                chbAutoRefresh.Checked = false;

            }
            cmbSP.Enabled = cmbData.Enabled = cmbParity.Enabled = cmbStop.Enabled = !connected;
        }
        #endregion

        #region /******record msg *********/
        public void logger(TraceType traceType, string msg)
        {
            try
            {
                // Work is posted to the log box's thread, so background code can call this;
                // entries are written in the order they are posted.
                rchLog.BeginInvoke(new Action(() =>
                {
                    switch (traceType)
                    {
                        case TraceType.Send:
                            // Only Send entries advance the counter, and Rcv entries reuse it,
                            // pairing a reply with its request. On the 100th send the log is
                            // cleared and numbering restarts at 1.
                            logIndex++;
                            if (logIndex == 100)
                            {
                                rchLog.Clear();
                                logIndex = 1;
                            }
                            // The color is set on the empty selection at the end so the text
                            // appended next takes it.
                            rchLog.SelectionColor = Color.Blue;
                            break;
                        case TraceType.Rcv:
                            rchLog.SelectionColor = Color.Green;
                            break;
                        default:
                            break;
                    }
                    rchLog.ScrollToCaret();
                    rchLog.AppendText(string.Format("{0} [{1}]:{2}{3}", logIndex,traceType, msg, Environment.NewLine + Environment.NewLine));
                    SerilogWrapper.instance.Information(string.Format("{0} [{1}]:{2}{3}", logIndex, traceType, msg, Environment.NewLine + Environment.NewLine));
                    rchLog.Focus();
                    rchLog.Select(rchLog.TextLength, 0);
                    rchLog.ScrollToCaret();
                }));
            }
            catch (Exception ex)
            {
                SerilogWrapper.instance.Error("logger ERROR! ", ex);
            }
        }

        private string ResposeException(byte funcode, byte DataArea)
        {
            string err = "";
            // Function codes above 128 have the Modbus error bit set (e.g. 0x83 for a failed read
            // of holding registers); the data byte is the exception code, mapped to a message and
            // appended as a number. For a normal function code the result is "".
            if (funcode > 128)
            {
                switch (DataArea)
                {
                    case 1:
                        err = LanguageManager.intance.AllLangFun("lang_Info_ResponseException1");
                        break;
                    case 2:
                        err = LanguageManager.intance.AllLangFun("lang_Info_ResponseException2");
                        break;
                    case 3:
                        err = LanguageManager.intance.AllLangFun("lang_Info_ResponseException3");
                        break;
                    case 4:
                        err = LanguageManager.intance.AllLangFun("lang_Info_ResponseException4");
                        break;
                    // Exception code 6 uses message 5, 8 uses 6, 10 uses 7 and 11 uses 8; codes
                    // outside the list get message 0.
                    case 6:
                        err = LanguageManager.intance.AllLangFun("lang_Info_ResponseException5");
                        break;
                    case 8:
                        err = LanguageManager.intance.AllLangFun("lang_Info_ResponseException6");
                        break;
                    case 10:
                        err = LanguageManager.intance.AllLangFun("lang_Info_ResponseException7");
                        break;
                    case 11:
                        err = LanguageManager.intance.AllLangFun("lang_Info_ResponseException8");
                        break;
                    default:
                        err = LanguageManager.intance.AllLangFun("lang_Info_ResponseException0");
                        break;
                }
                err += string.Format("{0}{1}", LanguageManager.intance.AllLangFun("lang_Info_ResponseException9"), DataArea);
            }
            return err;
        }
        #endregion

        #region /*****switch & event*********/
        /// <summary>
        /// Clears the value panel and the point list, then takes the first product whose name in
        /// the current language equals the combo text. Its config parameters set the baud combo and
        /// slave-address bounds, and each variable becomes a VariableShow control plus a PointInfo
        /// holding what polling needs. With no match both stay empty.
        /// </summary>
        private void cmbProChoice_SelectedIndexChanged(object sender, EventArgs e)
        {
            flPointValue.Controls.Clear();
            points = new List<PointInfo>();
            foreach (var item in prodectTypes)
            {
                if ((zhFlag ? item.ProductName : item.ProductNameEn) == cmbProChoice.Text)
                {
                    currentProduct = item;
                    //config field
                    configInfos = new List<ConfigParams>();
                    foreach (var configParam in currentProduct.configParams)
                    {
                        if (configParam.Name == "baud_rate")
                        {
                            configInitControl(configParam.Range, cmbBaudRate, configParam.RwMode == "2");
                        }
                        else if (configParam.Name == "slaveAddr")
                        {
                            // A single "min:max" entry sets the spinner bounds, e.g. "1:247" gives
                            // Minimum 1 and Maximum 247; other shapes leave the bounds unchanged.
                            if (configParam.Range.Count == 1)//slaveAddr floor:root lenght=1
                            {
                                var slaveAddrRage = configParam.Range[0];
                                var slave = slaveAddrRage.Split(':');
                                if (slave.Length == 2)
                                {
                                    var min = int.Parse(slave[0]);
                                    var max = int.Parse(slave[1]);
                                    numSlaveAddr.Minimum = min;
                                    numSlaveAddr.Maximum = max;
                                }
                            }
                        }
                        // Every parameter is kept, whatever its name, and btnSet_Click later
                        // writes each writable one.
                        configInfos.Add(configParam);
                    }

                    //data field
                    foreach (var variable in item.variables)
                    {
                        var point = new PointInfo();
                        point.variableShow = new VariableShow();
                        point.variableShow.VarText = variable.VariableNameC;
                        point.variableShow.UnitText = variable.Unit;
                        // Only variables with RwMode "2" get an editable value field.
                        point.variableShow.ValueEnable = variable.RwMode == "2";
                        flPointValue.Controls.Add(point.variableShow);

                        point.DataLen = variable.DataLen;
                        point.AcqFormula = variable.AcqFormula;
                        point.FunctionCode = variable.FunctionCode;
                        point.RegisterStartAddr = variable.RegisterStartAddr;
                        point.VarNameC = variable.VariableNameC;
                        point.VarNameE = variable.variableNameE;
                        points.Add(point);
                    }
                    break;
                }
            }
            // Relabels the new variable controls in English when zhFlag is false.
            UIlanguageChange();
        }

        private void btnSPOpenClose_Click(object sender, EventArgs e)
        {
            // A disabled scan button means a scan is running and owns ModbusManager.Instance.
            if (!btnScanDev.Enabled)
            {
                MessageBox.Show(LanguageManager.intance.AllLangFun("lang_Info_Scaning"));
                return;
            }
            // Open or close is chosen from the caption, not from ModbusManager.Instance.
            if (btnSPOpenClose.Text == LanguageManager.intance.AllLangFun("lang_btnSPOpenClose"))//open
            {
                currentBaudRate = cmbBaudRate.Text;
                currentData = cmbData.Text;
                currentParity = unitParity(cmbParity.Text);
                currentStop = unitStopBit(cmbStop.Text);

                // Each open creates a new ModbusManager with the current combo values and replaces
                // the static instance; data bits and baud rate go through int.Parse, so
                // non-numeric text throws.
                ModbusManager.Instance = new ModbusManager(cmbSP.Text, int.Parse(currentBaudRate), currentParity, int.Parse(currentData), currentStop);
                if (!ModbusManager.Instance.Connect())
                {
                    MessageBox.Show($"串口{cmbSP.Text}打开失败");
                    return;
                }
                if (ModbusManager.Instance.IsConnect)
                {
                    spbtnStatus(true);
                    SerilogWrapper.instance.Information($"串口{cmbSP.Text}已连接!波特率:{cmbBaudRate.Text}，数据位/校验位/停止位:{cmbData.Text}/{cmbParity.Text}/{cmbStop.Text}。");

                }
            }
            else
            {
                // Any caption other than the open caption takes this branch; tim_spconnect_Tick
                // also calls this with null arguments.
                ModbusManager.Instance.Disconnect();
                spbtnStatus(false);
                SerilogWrapper.instance.Information($"串口{cmbSP.Text}已断开!");
            }
        }

        private void btnScanDev_Click(object sender, EventArgs e)
        {

            // Task.Run only posts the work back with BeginInvoke, so the whole scan runs on the UI
            // thread and gives way only at each await.
            Task.Run(() =>
            {
                this.BeginInvoke(new Action(async () =>
                {
                    try
                    {
                        if (chbAutoRefresh.Checked)
                        {
                            MessageBox.Show(LanguageManager.intance.AllLangFun("lang_Info_Polling"));
                            return;
                        }
                        // An open connection is closed and the instance dropped first, because the
                        // scan makes its own connection per baud rate.
                        if (btnSPOpenClose.Text == LanguageManager.intance.AllLangFun("lang_btnSPOpenClose1"))//open
                        {
                            if (ModbusManager.Instance != null)
                            {
                                ModbusManager.Instance.Disconnect();
                                ModbusManager.Instance = null;
                                spbtnStatus(false);
                            }

                        }

                        btnScanDev.Enabled = false;


                        var configParam = configInfos.Find(tx => tx.Name == "slaveAddr");
                        ReadHoldingInputRegistersResponse resp = null;
                        // Tries each listed baud rate in order with the current data, parity and
                        // stop settings, reading one register at the "slaveAddr" parameter's
                        // address from the product's broadcast address. Example: for 4800, 9600,
                        // 19200 and a device at 9600, the first read gives null and is
                        // disconnected, the second returns Data[0] = 5, so the spinner shows 5 and
                        // 9600 is selected.
                        for (int i = 0; i < cmbBaudRate.Items.Count; i++)
                        {
                            if (configParam != null)
                            {
                                //读取从机地址
                                currentBaudRate = cmbBaudRate.Items[i].ToString();


                                ModbusManager.Instance = new ModbusManager(cmbSP.Text, int.Parse(currentBaudRate), currentParity, int.Parse(currentData), currentStop);
                                if (!ModbusManager.Instance.Connect())
                                {
                                    // A failed connect is only logged; the read below is still
                                    // attempted on that instance.
                                    SerilogWrapper.instance.Information($"串口{cmbSP.Text}连接失败");
                                }
                               
                                
                                var broadAddr = "";
                                if (!string.IsNullOrEmpty(currentProduct.BroadAddr))
                                {
                                    broadAddr = currentProduct.BroadAddr;
                                    // Function code, address and register are hex strings parsed
                                    // with base 16, e.g. "1A" gives 26.
                                    resp = await ModbusManager.Instance.ReadHolding(Convert.ToByte(configParam.FunctionCodeR, 16), Convert.ToByte(broadAddr, 16), Convert.ToUInt16(configParam.RegisterStartAddr, 16), 1);
                                }
                                else
                                {
                                    MessageBox.Show(LanguageManager.intance.AllLangFun("lang_Info_BroadAddrNull"));
                                    btnScanDev.Enabled = true;
                                    return;
                                }
                                if (resp != null)
                                {
                                    byte[] msgArr = publicFun.BuildMessageFrame(resp);
                                    logger(TraceType.Rcv, publicFun.byteToHexStr(msgArr));
                                    numSlaveAddr.Value = resp.Data[0];
                                    currentSlaveAddr = (byte)numSlaveAddr.Value;
                                    // Selecting the found baud rate runs
                                    // cmbBaudRate_SelectedIndexChanged, which may show the
                                    // interval warning.
                                    cmbBaudRate.SelectedIndex = i;
                                    MessageBox.Show(string.Format(LanguageManager.intance.AllLangFun("lang_Info_ScanSuccess"), numSlaveAddr.Value, cmbBaudRate.Text));
                                    // The successful connection stays open as
                                    // ModbusManager.Instance, so the UI is switched to connected.
                                    spbtnStatus(true);
                                    btnScanDev.Enabled = true;
                                    return;
                                }
                                else
                                {
                                    ModbusManager.Instance.Disconnect();
                                }
                            }
                            else//baudrate default
                            {
                                // A product without a "slaveAddr" parameter ends the scan at once,
                                // with no message.
                                btnScanDev.Enabled = true;
                                return;
                            }
                        }

                        if (resp == null)//run through last baudrate
                        {
                            MessageBox.Show(LanguageManager.intance.AllLangFun("lang_Info_ScanFaild"));
                        }
                        return;

                    }
                    catch (Exception ex)
                    {
                        SerilogWrapper.instance.Error("btnScanDev_Click ERROR: ", ex);
                    }
                    finally
                    {
                        // Runs on every exit path, including the early returns.
                        btnScanDev.Enabled = true;
                    }
                }));
            });
        }

        private void btnSet_Click(object sender, EventArgs e)
        {

            Task.Run(() =>
            {
                // Runs on the UI thread as in btnScanDev_Click; only the presence of
                // ModbusManager.Instance is checked, not its connection state.
                this.BeginInvoke(new Action(async () =>
                {
                    try
                    {
                        if (ModbusManager.Instance == null)
                        {
                            MessageBox.Show(LanguageManager.intance.AllLangFun("lang_Info_SPConnectFaild"));
                            return;
                        }
                        if (chbAutoRefresh.Checked)
                        {
                            MessageBox.Show(LanguageManager.intance.AllLangFun("lang_Info_Polling"));
                            return;
                        }

                        WriteSingleRegisterRequestResponse resp = null;
                        WriteMultipleRegistersResponse resp_Multi = null;
                        // Writes the parameters in configInfos order. Baud rate sends the number
                        // before the first colon of the first Range entry containing the selected
                        // text, e.g. "3:9600" with "9600" selected sends 3; any other parameter
                        // sends the spinner value. Only RwMode "2" entries are written.
                        foreach (var configParam in configInfos)
                        {
                            UInt16 value;
                            if (configParam.Name == "baud_rate")
                            {
                                // Find gives null when no entry contains the combo text, and the
                                // Split then throws into the catch below.
                                var baudValue = configParam.Range.Find(tx => tx.Contains(cmbBaudRate.Text)).Split(':')[0];
                                value = UInt16.Parse(baudValue);
                            }
                            else
                            {
                                value = (ushort)numSlaveAddr.Value;
                            }
                            if (configParam.RwMode == "2")
                            {
                                if (configParam.FunctionCodeW == "")
                                {
                                    // An empty write function code ends the whole loop, so later
                                    // parameters are not written.
                                    return;
                                }
                                // The function code and register are parsed from hex strings; only
                                // 0x06 and 0x10 send anything.
                                var function = publicFun.HexStringToByteArray(configParam.FunctionCodeW)[0];
                                // The register address is built from the hex bytes by
                                // byteToUshort.
                                UInt16 register = publicFun.byteToUshort(publicFun.HexStringToByteArray(configParam.RegisterStartAddr));
                                resp = null;
                                resp_Multi = null;
                                switch (function)
                                {
                                    case 0x06://写保持寄存器
                                        // Address 0 stands for "not yet known", so the spinner
                                        // value is used instead. After a successful address
                                        // write currentSlaveAddr follows the new address, so the
                                        // next write reaches the device under its new address.
                                        resp = await ModbusManager.Instance.WriteSingleHolding(currentSlaveAddr == 0x00 ? (byte)numSlaveAddr.Value : currentSlaveAddr, register, value);
                                        if (resp != null)
                                        {
                                            byte[] msgArr = publicFun.BuildMessageFrame(resp);
                                            logger(TraceType.Rcv, publicFun.byteToHexStr(msgArr));
                                            // A reply frame of at least five bytes counts as
                                            // success.
                                            if (msgArr.Length >= 5)
                                            {
                                                MessageBox.Show(string.Format(LanguageManager.intance.AllLangFun("lang_Info_SetSuccess"), configParam.Name == "baud_rate" ? LanguageManager.intance.AllLangFun("lang_lblBaudRate") : LanguageManager.intance.AllLangFun("lang_lblSlaveAddr")));
                                                // The open port keeps its baud rate after a
                                                // baud-rate write; only a slave-address write
                                                // changes the address used for later requests.
                                                currentSlaveAddr = configParam.Name == "baud_rate" ? currentSlaveAddr : (byte)numSlaveAddr.Value;
                                            }
                                        }
                                        else
                                        {
                                            if (configParam.Name == "baud_rate")
                                            {
                                                MessageBox.Show(LanguageManager.intance.AllLangFun("lang_Info_SetBaudRateFaild"));
                                            }
                                            else
                                            {
                                                MessageBox.Show(LanguageManager.intance.AllLangFun("lang_Info_SetSlaveAddrFaild"));
                                            }
                                        }
                                        break;
                                    case 0x10://写多个保持寄存器
                                        // Same address rule as the 0x06 case; the value is sent as
                                        // a one-register collection.
                                        resp_Multi = await ModbusManager.Instance.WriteMultipleHolding(currentSlaveAddr == 0x00 ? (byte)numSlaveAddr.Value : currentSlaveAddr, register, new Modbus.Data.RegisterCollection(new List<ushort>() { value }));
                                        if (resp_Multi != null)
                                        {
                                            byte[] msgArr = publicFun.BuildMessageFrame(resp_Multi);
                                            logger(TraceType.Rcv, publicFun.byteToHexStr(msgArr));
                                            if (msgArr.Length >= 5)
                                            {
                                                MessageBox.Show(string.Format(LanguageManager.intance.AllLangFun("lang_Info_SetSuccess"), configParam.Name == "baud_rate" ? LanguageManager.intance.AllLangFun("lang_lblBaudRate") : LanguageManager.intance.AllLangFun("lang_lblSlaveAddr")));
                                                currentSlaveAddr = configParam.Name == "baud_rate" ? currentSlaveAddr : (byte)numSlaveAddr.Value;
                                            }
                                        }
                                        else
                                        {
                                            if (configParam.Name == "baud_rate")
                                            {
                                                MessageBox.Show(LanguageManager.intance.AllLangFun("lang_Info_SetBaudRateFaild"));
                                            }
                                            else
                                            {
                                                MessageBox.Show(LanguageManager.intance.AllLangFun("lang_Info_SetSlaveAddrFaild"));
                                            }
                                        }
                                        break;
                                    default:
                                        break;
                                }
                            }
                            //can not set
                        }
                        // The return is reached after the last parameter whether or not each write
                        // succeeded; each outcome was shown in its own message box.
                        return;
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                        SerilogWrapper.instance.Error("btnSet_Click: ", ex);
                    }
                }));
            });

        }

        /// <summary>
        /// Rescans the ports each time the list opens and reselects the startup port if it is still
        /// present, otherwise the first port, or nothing when there are none.
        /// </summary>
        private void cmbSP_DropDown(object sender, EventArgs e)
        {
            comUnit();
            var index = cmbSP.FindString(currentSPCom);
            cmbSP.SelectedIndex = index >= 0 ? index : (cmbSP.Items.Count > 0 ? 0 : -1);
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            rchLog.Clear();
            // Resetting the counter makes the next Send entry number 1.
            logIndex = 0;
        }

        private void btnAbout_Click(object sender, EventArgs e)
        {
            new frmAbout().ShowDialog();
        }

        /// <summary>
        /// Checking needs only a ModbusManager.Instance; the interval comes from cmbPollInterval
        /// through tim_Polling.Interval.
        /// </summary>
        private void chbAutoRefresh_CheckedChanged(object sender, EventArgs e)
        {
            if (chbAutoRefresh.Checked)
            {
                if (ModbusManager.Instance == null)
                {
                    tim_Polling.Enabled = false;
                    MessageBox.Show(LanguageManager.intance.AllLangFun("lang_Info_SPConnectFaild"));
                    return;
                }
                tim_Polling.Enabled = true;
            }
            else
            {
                tim_Polling.Enabled = false;
            }
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            Task.Run(() =>
            {
                // Runs on the UI thread like the other device handlers; the typed text stays while
                // the history list is rebuilt.
                this.BeginInvoke(new Action(async () =>
                {
                    try
                    {
                        if (ModbusManager.Instance == null)
                        {
                            MessageBox.Show(LanguageManager.intance.AllLangFun("lang_Info_SPConnectFaild"));
                            return;
                        }
                        if (chbAutoRefresh.Checked)
                        {
                            MessageBox.Show(LanguageManager.intance.AllLangFun("lang_Info_Polling"));
                            return;
                        }
                        if (!string.IsNullOrEmpty(cmbSendText.Text))
                        {
                            // The text must be hex; when auto check is ticked the bytes go through
                            // BuildMessageFrame before sending.
                            if (!publicFun.IsHexString(cmbSendText.Text))
                            {
                                MessageBox.Show(LanguageManager.intance.AllLangFun("lang_Info_InputHexFormat"));
                                return;
                            }
                            // The list is cleared before sending and refilled from the history at
                            // the end, so a send that throws leaves it empty.
                            cmbSendText.Items.Clear();

                            var sendBuf = publicFun.HexStringToByteArray(cmbSendText.Text);
                            if (chbCheck.Checked)
                            {
                                sendBuf = publicFun.BuildMessageFrame(sendBuf);
                            }
                            // At least three bytes are required because byte 1, the function code,
                            // picks the reply type below.
                            if (sendBuf.Length < 3)
                            {
                                MessageBox.Show(string.Format(LanguageManager.intance.AllLangFun("lang_Info_ModbusLengthLimit"), 3));
                                return;
                            }
                            // The function code decides the expected response type for SendMsg; a
                            // null reply is not logged here, and any other code only shows the
                            // format message.
                            var mdFunction = sendBuf[1];
                            switch (mdFunction)
                            {
                                case 0x01:
                                case 0x02:
                                    ReadCoilsInputsResponse coilInput = await ModbusManager.Instance.SendMsg<ReadCoilsInputsResponse>(sendBuf);
                                    if (coilInput != null)
                                    {
                                        byte[] msgArr = publicFun.BuildMessageFrame(coilInput);
                                        logger(TraceType.Rcv, publicFun.byteToHexStr(msgArr));
                                    }
                                    break;
                                case 0x03:
                                case 0x04:
                                    ReadHoldingInputRegistersResponse holdingRegister = await ModbusManager.Instance.SendMsg<ReadHoldingInputRegistersResponse>(sendBuf);
                                    if (holdingRegister != null)
                                    {
                                        byte[] msgArr = publicFun.BuildMessageFrame(holdingRegister);
                                        logger(TraceType.Rcv, publicFun.byteToHexStr(msgArr));
                                    }
                                    break;
                                case 0x05:
                                    WriteSingleCoilRequestResponse singleCoil = await ModbusManager.Instance.SendMsg<WriteSingleCoilRequestResponse>(sendBuf);
                                    if (singleCoil != null)
                                    {
                                        byte[] msgArr = publicFun.BuildMessageFrame(singleCoil);
                                        logger(TraceType.Rcv, publicFun.byteToHexStr(msgArr));
                                    }
                                    break;
                                case 0x06:
                                    WriteSingleRegisterRequestResponse singleReg = await ModbusManager.Instance.SendMsg<WriteSingleRegisterRequestResponse>(sendBuf);
                                    if (singleReg != null)
                                    {
                                        byte[] msgArr = publicFun.BuildMessageFrame(singleReg);
                                        logger(TraceType.Rcv, publicFun.byteToHexStr(msgArr));
                                    }
                                    break;
                                case 0x0F:
                                    WriteMultipleCoilsResponse MultipleCoil = await ModbusManager.Instance.SendMsg<WriteMultipleCoilsResponse>(sendBuf);
                                    if (MultipleCoil != null)
                                    {
                                        byte[] msgArr = publicFun.BuildMessageFrame(MultipleCoil);
                                        logger(TraceType.Rcv, publicFun.byteToHexStr(msgArr));
                                    }
                                    break;
                                case 0x10:
                                    WriteMultipleRegistersResponse MultipleReg = await ModbusManager.Instance.SendMsg<WriteMultipleRegistersResponse>(sendBuf);
                                    if (MultipleReg != null)
                                    {
                                        byte[] msgArr = publicFun.BuildMessageFrame(MultipleReg);
                                        logger(TraceType.Rcv, publicFun.byteToHexStr(msgArr));
                                    }
                                    break;
                                default://未知错误
                                    MessageBox.Show(LanguageManager.intance.AllLangFun("lang_Info_SendModbusFormat"));
                                    break;
                            }
                            // The text is stored after every send that reached the switch, unknown
                            // function codes included; the list is refilled from last to first, so
                            // after sending A then B the box shows B above A.
                            lisManualSend.Add(cmbSendText.Text);
                            lisSourceManualSend = new ListLengh<string>(10);
                            for (int i = lisManualSend.Count - 1; i >= 0; i--)
                            {
                                lisSourceManualSend.Add(lisManualSend[i]);
                            }
                            cmbSendText.Items.AddRange(lisSourceManualSend.ToArray());
                        }
                    }
                    catch (Exception ex)
                    {
                        SerilogWrapper.instance.Error("btnSend_Click ERROR: ", ex);
                    }
                }));
            });
        }
        #endregion

        /// <summary>
        /// 轮询时间间隔
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbPollInterval_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The combo holds seconds, so "5" gives 5000 ms.
            tim_Polling.Interval = int.Parse(cmbPollInterval.Text) * 1000;
            // Intervals of five seconds or less with a baud rate under 4800, e.g. 3 s at 2400,
            // show a warning but keep the setting.
            if (int.Parse(cmbPollInterval.Text) <= 5)
            {
                if (int.Parse(cmbBaudRate.Text) < 4800)
                {
                    MessageBox.Show(LanguageManager.intance.AllLangFun("lang_Info_PollingInteval"));
                }
            }
        }

        /// <summary>
        /// 循环轮询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tim_Polling_Tick(object sender, EventArgs e)
        {


            Task.Run(() =>
            {
                // Runs on the UI thread; each tick reads every point in order from
                // currentSlaveAddr, one register or coil per point.
                this.BeginInvoke(new Action(async () =>
                {
                    try
                    {
                        if (ModbusManager.Instance == null)
                        {
                            MessageBox.Show(LanguageManager.intance.AllLangFun("lang_Info_SPConnectFaild"));
                            chbAutoRefresh.Checked = false;
                            return;
                        }
                        foreach (var point in points)
                        {
                            string value = "";

                            // The function code is parsed as decimal, while the register address
                            // is parsed as hex bytes below.
                            byte funcode = byte.Parse(point.FunctionCode);
                            byte slaveAddr = currentSlaveAddr;
                            UInt16 reg = publicFun.byteToUshort(publicFun.HexStringToByteArray(point.RegisterStartAddr));

                            ReadCoilsInputsResponse resp = null;
                            ReadHoldingInputRegistersResponse resp_holding = null;

                            switch (funcode)
                            {
                                case 0x01:
                                case 0x02:
                                    // Function codes 1 and 2 read one coil or discrete input, and
                                    // the first data value is shown as is.
                                    resp = await ModbusManager.Instance.ReadCoil(funcode, slaveAddr, reg, 1);
                                    if (resp != null)
                                    {
                                        value = resp.Data[0].ToString();
                                        byte[] msgArr = publicFun.BuildMessageFrame(resp);
                                        logger(TraceType.Rcv, publicFun.byteToHexStr(msgArr));
                                    }
                                    break;
                                case 0x03:
                                case 0x04:
                                    resp_holding = await ModbusManager.Instance.ReadHolding(funcode, slaveAddr, reg, 1);
                                    if (resp_holding != null)
                                    {
                                        value = resp_holding.Data[0].ToString();
                                        if (!string.IsNullOrEmpty(point.AcqFormula))
                                        {
                                            // AcqFormula is a format string filled with the raw
                                            // value, e.g. "{0}/10" with raw 253 gives "253/10",
                                            // and that expression is passed to CalcByDataTable;
                                            // its result is what is shown.
                                            value = publicFun.CalcByDataTable(string.Format(point.AcqFormula, value)).ToString();
                                        }
                                        byte[] msgArr = publicFun.BuildMessageFrame(resp_holding);
                                        logger(TraceType.Rcv, publicFun.byteToHexStr(msgArr));
                                    }
                                    break;
                                default:
                                    break;
                            }
                            // A point that got no value (no reply or an unlisted function code)
                            // ends the whole tick, so the points after it keep their previous
                            // values.
                            if (value == "")
                            {
                                return;
                            }
                            point.variableShow.ValueText = value;
                        }
                        return;
                    }
                    catch (Exception ex)
                    {
                        SerilogWrapper.instance.Error("tim_Polling_Tick ERROR: ", ex);
                    }
                }));
            });
        }

        /// <summary>
        /// 修改下拉菜单高亮背景色，选项高度
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbProChoice_DrawItem(object sender, DrawItemEventArgs e)
        {
            // Owner drawing is needed because the combo uses OwnerDrawVariable; a selected row
            // gets a flat light-blue fill, since both gradient colors are the same, and a gold
            // border, and other rows a white fill.
            if ((e.State & DrawItemState.Selected) != 0)
            {

                LinearGradientBrush lb = new LinearGradientBrush(e.Bounds, Color.FromArgb(170, 200, 230), Color.FromArgb(170, 200, 230), LinearGradientMode.Vertical);
                Rectangle rect = new Rectangle(0, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height);
                e.Graphics.FillRectangle(lb, rect);
                Pen p = new Pen(Color.FromArgb(229, 195, 101));
                e.Graphics.DrawRectangle(p, rect);
                lb.Dispose();
                p.Dispose();

            }
            else
            {
                SolidBrush sb = new SolidBrush(Color.FromArgb(255, 255, 255));//填充区域
                e.Graphics.FillRectangle(sb, e.Bounds);
                sb.Dispose();
            }
            // Index -1 (no selected item) gets only the background.
            if (e.Index < 0)
            {
                return;
            }
            Image img = ((MyItem)cmbProChoice.Items[e.Index]).Img;
            // The image is a square two pixels smaller than the combo height at x = 6, e.g. height
            // 26 gives 24 by 24; the text starts two pixels to its right, at x = 32, vertically
            // centered in Tahoma 9.
            Rectangle imgBounds = new Rectangle(6, e.Bounds.Y - 3, cmbProChoice.Height - 2, cmbProChoice.Height - 2);
            if (img != null)
            {
                e.Graphics.DrawImage(img, imgBounds);
            }
            Rectangle textBounds = new Rectangle(imgBounds.Right + 2, e.Bounds.Y + 3, e.Bounds.Width - imgBounds.Width, e.Bounds.Height - 2);
            string txt = cmbProChoice.Items[e.Index].ToString();
            StringFormat sf = new StringFormat();
            sf.LineAlignment = StringAlignment.Center;
            Font font = new Font("Tahoma", 9);
            e.Graphics.DrawString(txt, font, Brushes.Black, textBounds, sf);
            font.Dispose();
            sf.Dispose();
        }
        /// <summary>
        /// Any failure to load the image, such as a missing file, returns null so one bad image
        /// does not stop the product list from loading.
        /// </summary>
        public Image GetImage(string path)//根据前面获得的文件路径，生成文件对象，并转换为image类型
        {
            try
            {
                return Image.FromFile(path);
            }
            catch
            {
                return null;

            }
        }
        #region
        private void 中文ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SingleCheck(sender);
        }

        private void englishToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SingleCheck(sender);
        }
        /// <summary>
        /// Makes the two menu items behave as a pair in which only the clicked one is checked, and
        /// takes zhFlag from the Chinese item.
        /// </summary>
        void SingleCheck(object sender)
        {
            中文ToolStripMenuItem.Checked = false;
            englishToolStripMenuItem.Checked = false;
            ((ToolStripMenuItem)sender).Checked = true;
            zhFlag = 中文ToolStripMenuItem.Checked;


            // Rebuilds the product list from the saved JSON with names in the new language; a null
            // result or an empty productJson yields an empty list.
            var configs = JsonConvert.DeserializeObject<ProductInfo>(productJson);
            // DrawItem is detached while the items are cleared, so no drawing runs against an
            // empty list.
            this.cmbProChoice.DrawItem -= new System.Windows.Forms.DrawItemEventHandler(this.cmbProChoice_DrawItem);
            cmbProChoice.Items.Clear();
            this.cmbProChoice.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cmbProChoice_DrawItem);

            string dirPath = @"./" + Image_Dir;
            foreach (var item in configs?.prodectType ?? new List<ProdectType>())
            {
                this.prodectTypes.Add(item);
                cmbProChoice.Items.Add(new MyItem(zhFlag ? item.ProductName : item.ProductNameEn, GetImage(dirPath + "\\" + item.ImageName)));
            }
            if (cmbProChoice.Items.Count > 0)
            {
                // Selecting the first product rebuilds the points and parameter controls with
                // names in the new language.
                cmbProChoice.SelectedIndex = 0;
            }

            // Saved without waiting; zhFlag.ToString() gives "True" or "False", which
            // initLanguageConfig compares with "false" ignoring case on the next start.
            configHelper.SaveLangConfigAsync(zhFlag.ToString());
            UIlanguageChange();
        }

        #endregion

        /// <summary>
        /// 计时连接
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tim_spconnect_Tick(object sender, EventArgs e)
        {
            //mobdbus produrse to run again
            if (ModbusManager.Instance != null
                && btnSPOpenClose.Text == LanguageManager.intance.AllLangFun("lang_btnSPOpenClose1")
                 && !ModbusManager.Instance.IsConnect)
            {
                btnSPOpenClose_Click(null, null);
            }
        }

        private void cmbBaudRate_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Same warning as cmbPollInterval_SelectedIndexChanged: an interval of at most five
            // seconds with a baud rate under 4800 shows a message but changes nothing.
            if (int.Parse(cmbPollInterval.Text) <= 5)
            {
                if (int.Parse(cmbBaudRate.Text) < 4800)
                {
                    MessageBox.Show(LanguageManager.intance.AllLangFun("lang_Info_PollingInteval"));
                }
            }
        }
    }

}
