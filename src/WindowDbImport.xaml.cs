using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Util;
using System.IO;

namespace SimDb_BELTALOR
{
    /// <summary>
    /// WindowDbImport.xaml 的交互逻辑
    /// </summary>
    public partial class WindowDbImport : Window
    {
        public List<string> ParamData
        {
            get { return _paramData; }
            set { this._paramData = value; }
        }
        /// <summary>
        /// The default ParamWaveGroupList is created once in the metadata and would be shared by
        /// every window, so each window sets its own in the constructor.
        /// </summary>
        public static readonly DependencyProperty ParamUpdatePropertiesProperty =
            DependencyProperty.Register("ParamUpdateProperties",
                typeof(ParamWaveGroupList), typeof(WindowDbImport),
                new PropertyMetadata(new ParamWaveGroupList()));

        /// <summary>
        /// Registered under the name "ParamSelectedProperty", which is what XAML bindings must use.
        /// </summary>
        public static readonly DependencyProperty ParamSelectedPropertyProperty =
            DependencyProperty.Register("ParamSelectedProperty",
                typeof(ParamWaveGroup), typeof(WindowDbImport),
                new PropertyMetadata(new ParamWaveGroup()));

        public ParamWaveGroup ParamSelectedProperty
        {
            get { return (ParamWaveGroup)GetValue(ParamSelectedPropertyProperty); }
            set { SetValue(ParamSelectedPropertyProperty, value); }
        }

        public ParamWaveGroupList ParamUpdateProperties
        {
            get { return (ParamWaveGroupList)GetValue(ParamUpdatePropertiesProperty); }
            set { SetValue(ParamUpdatePropertiesProperty, value); }
        }
        private string dbFilePath = string.Empty;
        /// <summary>
        /// Starts true, so before any user action the state reads as all rows checked.
        /// </summary>
        private bool isCheckedAll = true;
        List<ParamWaveGroup> pWaveGroupsToUpdate = new List<ParamWaveGroup>();
        List<string> _paramData = new List<string>();
        /// <summary>
        /// Stays null until Window_Loaded runs, so anything that reads it must run after the window
        /// has loaded.
        /// </summary>
        private List<ParamWaveGroup> pCurrentWaves = null;

        /// <summary>
        /// DataContext is this window, so XAML bindings such as DataContext.ParamUpdateProperties
        /// resolve against the dependency properties declared here.
        /// </summary>
        public WindowDbImport()
        {
            InitializeComponent();
            this.ParamUpdateProperties = new ParamWaveGroupList();
            this.DataContext = this;
        }

        /// <summary>
        /// Loads the names of the wave groups already in the library once, so that later name
        /// checks compare against this snapshot and not against fresh database reads.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            pCurrentWaves = DBWaveLibOperation.Dbo.GetAllWaveGroupsSimpleInfo();
        }

        private void dgConfigList_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            // GetIndex is zero-based, so the first row is labelled 1; rows are recycled as they
            // scroll, so the header is set again each time a row loads.
            e.Row.Header = e.Row.GetIndex() + 1;
        }

        /// <summary>
        /// The window closes only after validation passes and the user answers Yes; on No it stays
        /// open with its inputs unchanged.
        /// </summary>
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            if (!IsValidation()) return;

            int count = 0;

            try
            {
                if (MessageBoxResult.Yes == MessageBox.Show("确认要导入所选数据？", "提示", MessageBoxButton.YesNo, MessageBoxImage.Question))
                {
                    // Each checked group is added with its detail, unless the library already
                    // holds a group of that name.
                    foreach (var rowItem in ParamUpdateProperties.PWaveGroupList)
                    {
                        if (rowItem.IsSelected && !IsExistedWaveGroupName(rowItem.DesName))
                        {
                            DBWaveLibOperation.Dbo.AddWaveGroupInfo(rowItem);
                            count++;
                        }
                    }
                    MessageBox.Show(string.Format("成功导入{0}条波形数据", count), "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    // ParamData is emptied before the window closes, so a caller that reads it
                    // afterwards gets an empty list.
                    ParamData.Clear();
                    dbFilePath = txtFileImport.Text.Trim();
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                // Exceptions are shown to the user in a popup and the window stays open.
                LoggingService.LogToShow(ex.Message, InformationType.Error, InformationDisplayMode.Popup);
            }

        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 输入合法性检查
        /// </summary>
        /// <returns></returns>
        private bool IsValidation()
        {
            // At least one row must be checked.
            bool isSelect = ParamUpdateProperties.PWaveGroupList.Any(d => d.IsSelected);

            if (string.IsNullOrEmpty(txtFileImport.Text.Trim()))
            {
                MessageBox.Show("请输入导入文件路径", "提示", MessageBoxButton.OK, MessageBoxImage.Warning);
                return false;
            }
            else
            {
                dbFilePath = txtFileImport.Text.Trim();
                // A bare root has no parent and a malformed path throws; both count as a path
                // that does not exist. Only the directory is checked, not the file itself.
                string dir = null;
                try
                {
                    dir = Directory.GetParent(dbFilePath)?.FullName;
                }
                catch (Exception)
                {
                }
                if (!Directory.Exists(dir))
                {
                    MessageBox.Show("导入文件路径不存在，请确认。", "提示", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return false;
                }
                else
                {
                    if (!isSelect)
                    {
                        MessageBox.Show("至少选中一条要导入的数据，请确认。", "提示", MessageBoxButton.OK, MessageBoxImage.Warning);
                        return false;
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// The match on DesName is exact and case-sensitive; pCurrentWaves must already be loaded,
        /// or this throws.
        /// </summary>
        private bool IsExistedWaveGroupName(string waveName)
        {
            var waveGroup = pCurrentWaves.Where(d => d.DesName == waveName).FirstOrDefault();

            if (waveGroup == null) return false;
            return true;
        }

        /// <summary>
        /// 选择本地波形数据库文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSelectedFile_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            // FilterIndex is 1-based, so index 1 selects the *.bak filter as the default.
            dialog.Filter = "数据库导入文件（*.bak）|*.bak|数据库导入文件（*.db）|*.db";
            dialog.FilterIndex = 1;
            dialog.RestoreDirectory = true;
            // ShowDialog returns a nullable bool, and Convert.ToBoolean turns null into false, so
            // cancelling the dialog leaves the path and list untouched.
            if (Convert.ToBoolean(dialog.ShowDialog()))
            {
                dbFilePath = dialog.FileName.Trim();
                txtFileImport.Text = dbFilePath;
                Initial();
            }

        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Lists the wave groups held in the chosen file, each with its detail, read through
        /// DBWaveLibOperation opened on that file.
        /// </summary>
        private void Initial()
        {
            ParamUpdateProperties.PWaveGroupList.Clear();
            ParamUpdateProperties.IsAllCheckedImport = false;
            try
            {
                DBWaveLibOperation dbImport = new DBWaveLibOperation(dbFilePath);
                foreach (var wInfo in dbImport.GetAllWaveGroupsSimpleInfo())
                {
                    ParamUpdateProperties.PWaveGroupList.Add(dbImport.GetWaveGroupDetailedInfoByWavegroupId(wInfo.ID));
                }
            }
            catch (Exception ex)
            {
                LoggingService.LogToShow(ex.Message, InformationType.Error, InformationDisplayMode.Popup);
            }
        }

        private void chkIsItemChecked_Checked(object sender, RoutedEventArgs e)
        {
            // The header's select-all box is ticked only when every row is checked.
            bool hasAllChecked = ParamUpdateProperties.PWaveGroupList.All(d => d.IsSelected);
            if (hasAllChecked)
            {
                ParamUpdateProperties.IsAllCheckedImport = true;
            }
        }

        private void chkIsItemChecked_Unchecked(object sender, RoutedEventArgs e)
        {
                        // Clearing any single row clears the header's select-all box.
                        ParamUpdateProperties.IsAllCheckedImport = false;
        }

        /// <summary>
        /// Checking the header checks every row; unchecking it leaves the rows as they are.
        /// </summary>
        private void chkIsAllChecked_Checked(object sender, RoutedEventArgs e)
        {
            foreach (var grpItem in ParamUpdateProperties.PWaveGroupList)
            {
                grpItem.IsSelected = true;
            }
        }
    }
}
