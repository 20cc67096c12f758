/*
 * Lets the user edit a list of binary-string parameters in a grid and writes them back into the
 * caller's list. Assigning ParamData fills ParamUpdateProperties with every entry that is not the
 * padding text "0" and sets the row count. The count button then grows or trims the rows. OK
 * validates each row, rewrites the same list in place and pads it to 36 entries before closing.
 * The setter keeps the caller's list reference, so the caller sees the edits through that list,
 * and Cancel leaves it untouched.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

using System.Xml.Schema;

using Util;
using SqlLiteDB;
using Designer;

namespace SimDb_BELTALOR
{
    /// <summary>
    /// WindowArrayBiSetting.xaml 的交互逻辑
    /// </summary>
    public partial class WindowArrayBiSetting : Window
    {
        /// <summary>
        /// Padding marker; converted to a string it becomes "0", the text that both the ParamData
        /// setter and btnOK_Click compare against and append.
        /// </summary>
        private readonly float NoValidData = 0x00;
        private DataValidator dataValidator = new DataValidator();
        /// <summary>
        /// Resolves one level above the application base directory, then into
        /// ConfigFiles\DataValidateFiles.
        /// </summary>
        string validateFolder = AppDomain.CurrentDomain.BaseDirectory + "\\..\\ConfigFiles\\DataValidateFiles\\";

        /// <summary>
        /// The default collection in PropertyMetadata is one shared instance, so each window sets
        /// its own in the constructor.
        /// </summary>
        public static readonly DependencyProperty ParamUpdatePropertiesProperty = DependencyProperty.Register(
      "ParamUpdateProperties", typeof(ObservableCollection<ParamArrayBiConfigs>),
      typeof(WindowArrayBiSetting), new PropertyMetadata(new ObservableCollection<ParamArrayBiConfigs>()));
        public ObservableCollection<ParamArrayBiConfigs> ParamUpdateProperties
        {
            get { return (ObservableCollection<ParamArrayBiConfigs>)GetValue(ParamUpdatePropertiesProperty); }
            set { SetValue(ParamUpdatePropertiesProperty, value); }
        }

        public static readonly DependencyProperty ParamDataCountPropertiesProperty = DependencyProperty.Register(
            "ParamDataCountProperties", typeof(Int32), typeof(WindowArrayBiSetting), new PropertyMetadata(0));
        public Int32 ParamDataCountProperties
        {
            get { return (Int32)GetValue(ParamDataCountPropertiesProperty); }
            set { SetValue(ParamDataCountPropertiesProperty, value); }
        }

        int dataCount = 0;
        List<string> _paramData = new List<string>();
        public List<string> ParamData
        {
            get { return this._paramData; }
            // Needs ParamUpdateProperties to be assigned already, which the constructor does. Each
            // row keeps its original 1-based position as Num, so the input ["11","0","101"] shows
            // two rows numbered 1 and 3, and the count becomes 2.
            set
            {
                this._paramData = value;
                this.ParamUpdateProperties.Clear();
                for (int i = 0; i < this._paramData.Count; i++)
                {
                    if (this._paramData[i] != Convert.ToString(this.NoValidData))
                    {
                        this.ParamUpdateProperties.Add(new ParamArrayBiConfigs() { Num = i + 1, Value = this._paramData[i] });
                    }
                }
                this.ParamDataCountProperties = this.ParamUpdateProperties.Count;
            }
        }

        public WindowArrayBiSetting()
        {
            InitializeComponent();
            // Gives this window its own collection before the DataContext binding is set and
            // before any caller assigns ParamData.
            this.ParamUpdateProperties = new ObservableCollection<ParamArrayBiConfigs>();
            List<string> xmlValidateFiles = new List<string> { this.validateFolder + "波形基础参数.xml", };
            this.dataValidator.InitialArray(xmlValidateFiles);
            this.DataContext = this;
        }

        /// <summary>
        /// Brings the row count in line with ParamDataCountProperties. New rows get the value "1"
        /// and a Num continuing from the current count. Extra rows are removed from the end, so
        /// going from 5 rows to 3 removes index 4, then index 3. Equal counts do nothing.
        /// </summary>
        private void btnDataCountOK_Click(object sender, RoutedEventArgs e)
        {
            int curCount = this.ParamUpdateProperties.Count;

            if (curCount < this.ParamDataCountProperties)
            {
                for (int i = curCount; i < this.ParamDataCountProperties; i++)
                {
                    this.ParamUpdateProperties.Add(new ParamArrayBiConfigs() { Num = i + 1, Value = "1" });
                }
            }
            else if (curCount > this.ParamDataCountProperties)
            {
                for (int i = curCount; i > this.ParamDataCountProperties; i--)
                {
                    this.ParamUpdateProperties.RemoveAt(i - 1);
                }
            }
        }


        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            if (!this.IsValidation())
            {
                return;
            }

            // Clears and refills the list the caller assigned, so the rows are written back in
            // grid order and any gaps in Num close up.
            this.ParamData.Clear();
            foreach (var item in this.ParamUpdateProperties)
            {
                this.ParamData.Add(item.Value);
            }

            int curDataCount = this.ParamData.Count;
            // Pads the list to 36 entries; for example, 4 rows get 32 "0" entries. With 36 or more
            // rows the loop does not run, and nothing is trimmed.
            for (int i = 0; i < 36 - curDataCount; i++)
            {
                this.ParamData.Add(Convert.ToString(this.NoValidData));
            }
            this.Close();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Checks rows in order and stops at the first failure. It logs a warning naming the row's
        /// 1-based position in the grid (not its Num) and returns false, which keeps the window
        /// open with ParamData unchanged. An empty grid passes.
        /// </summary>
        bool IsValidation()
        {
            for (int i = 0; i < this.ParamUpdateProperties.Count; i++)
            {
                if (string.IsNullOrEmpty(this.ParamUpdateProperties[i].Value))
                {
                    LoggingService.LogToShow(
                      string.Format("序号[{0}]不可为空值", i + 1),
                      InformationType.Warning, InformationDisplayMode.LogOnly);
                    return false;
                }
                else
                {
                    if (!RegexValidation.IsBiValid(this.ParamUpdateProperties[i].Value))
                    {
                        LoggingService.LogToShow(
                          string.Format("序号[{0}]需可为二进制0/1，示例：10101010", i + 1),
                          InformationType.Warning, InformationDisplayMode.LogOnly);
                        return false;
                    }
                }
            }
            return true;
        }
    }
}
