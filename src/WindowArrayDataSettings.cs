/*
 * Lets the user edit a list of float parameters in a grid and writes them back into the caller's
 * list. Assigning ParamData shows every nonzero entry as a row and sets the row count. The count
 * button adds rows filled with DefaultData or trims rows from the end. OK copies the rows back
 * into the same list in order and pads it with zeros to 36 entries. No row is checked before
 * writing, and Cancel closes without changing the list.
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
    /// WindowArrayDataSettings.xaml 的交互逻辑
    /// </summary>
    public partial class WindowArrayDataSettings : Window
    {
        /// <summary>
        /// Zero marks an unused slot: the ParamData setter hides it, and btnOK_Click pads the list
        /// with it.
        /// </summary>
        private readonly float NoValidData = 0x00;
        private DataValidator dataValidator = new DataValidator();
        string validateFolder = AppDomain.CurrentDomain.BaseDirectory + "\\..\\ConfigFiles\\DataValidateFiles\\";

        /// <summary>
        /// The default collection in PropertyMetadata is one shared instance, so each window sets
        /// its own in the constructor.
        /// </summary>
        public static readonly DependencyProperty ParamUpdatePropertiesProperty = DependencyProperty.Register(
      "ParamUpdateProperties", typeof(ObservableCollection<ParamArrayDataConfig>),
      typeof(WindowArrayDataSettings), new PropertyMetadata(new ObservableCollection<ParamArrayDataConfig>()));
        public ObservableCollection<ParamArrayDataConfig> ParamUpdateProperties
        {
            get { return (ObservableCollection<ParamArrayDataConfig>)GetValue(ParamUpdatePropertiesProperty); }
            set { SetValue(ParamUpdatePropertiesProperty, value); }
        }

        public static readonly DependencyProperty ParamDataCountPropertiesProperty = DependencyProperty.Register(
            "ParamDataCountProperties", typeof(Int32), typeof(WindowArrayDataSettings), new PropertyMetadata(0));
        public Int32 ParamDataCountProperties
        {
            get { return (Int32)GetValue(ParamDataCountPropertiesProperty); }
            set { SetValue(ParamDataCountPropertiesProperty, value); }
        }


        /// <summary>
        /// Value given to each row the count button adds; it can be set before the window is shown.
        /// </summary>
        float _defaultData = 0x00;
        public float DefaultData
        {
            get { return this._defaultData; }
            set { this._defaultData = value; }
        }

        List<float> _paramData = new List<float>();
        public List<float> ParamData
        {
            get { return this._paramData; }
            // Needs ParamUpdateProperties to be assigned already, which the constructor does. Rows
            // keep their original 1-based position as Num, so [1.5, 0, 2] shows rows numbered 1
            // and 3 with a count of 2.
            set
            {
                this._paramData = value;
                this.ParamUpdateProperties.Clear();
                for (int i = 0; i < this._paramData.Count; i++)
                {
                    // An exact float comparison, so only values equal to 0 are hidden. A row
                    // edited to 0 is still written back by btnOK_Click but is hidden the next time
                    // the list is assigned.
                    if (this._paramData[i] != this.NoValidData)
                    {
                        this.ParamUpdateProperties.Add(new ParamArrayDataConfig() { Num = i + 1, Value = this._paramData[i] });
                    }
                }
                this.ParamDataCountProperties = this.ParamUpdateProperties.Count;
            }
        }

        public WindowArrayDataSettings()
        {
            InitializeComponent();
            this.ParamUpdateProperties = new ObservableCollection<ParamArrayDataConfig>();
            List<string> xmlValidateFiles = new List<string> { this.validateFolder + "波形基础参数.xml", };
            this.dataValidator.InitialArray(xmlValidateFiles);
            this.DataContext = this;
        }

        /// <summary>
        /// Grows the grid with rows numbered from the current count plus one, each set to
        /// DefaultData, or removes rows from the end until the count matches. Equal counts leave
        /// the rows alone.
        /// </summary>
        private void btnDataCountOK_Click(object sender, RoutedEventArgs e)
        {
            int curCount = this.ParamUpdateProperties.Count;

            if (curCount < this.ParamDataCountProperties)
            {
                for (int i = curCount; i < this.ParamDataCountProperties; i++)
                {
                    this.ParamUpdateProperties.Add(new ParamArrayDataConfig() { Num = i + 1, Value = this._defaultData});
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
            // Clears the caller's list in place, so the caller's reference stays valid and
            // receives the edited values.
            this.ParamData.Clear();
            foreach (var item in this.ParamUpdateProperties)
            {
                this.ParamData.Add(item.Value);
            }

            int curDataCount = this.ParamData.Count;
            // The bound is fixed before padding starts. For example, 10 rows get 26 zeros, while
            // more than 36 rows get none and all rows are kept.
            for (int i = 0; i < 36 - curDataCount; i++)
            {
                this.ParamData.Add(this.NoValidData);
            }
            this.Close();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
