/*
 * Lets the user pick one stored wave group to load, or delete checked groups along with their data
 * folders. Initial pulls the group summaries from DBWaveLibOperation.Dbo into
 * ParamUpdateProperties.PWaveGroupList, unchecks every row, and enables or disables the OK and
 * delete buttons depending on whether the list is empty. The row and header check boxes keep
 * IsAllCheckedImport and each row's IsItemChecked in step. OK requires exactly one checked row
 * and, after confirmation, returns it through ParamSelectedProperty with a true DialogResult.
 * Deletion removes each checked group from the database and disk, then reloads the list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;

using Util;

namespace SimDb_BELTALOR
{
    /// <summary>
    /// WindowDbLoad.xaml 的交互逻辑
    /// </summary>
    public partial class WindowDbLoad : Window
    {
        string dbFilePath = string.Empty;
        List<ParamWaveGroup> pWaveGroupsToUpdate = new List<ParamWaveGroup>();

        bool isCheckedAll = true;

        /// <summary>
        /// The constructor never assigns a new list, so the window works on the instance from the
        /// metadata default; Initial clears it before each fill.
        /// </summary>
        public static readonly DependencyProperty ParamUpdatePropertiesProperty = DependencyProperty.Register(
            "ParamUpdateProperties", typeof(ParamWaveGroupList),
            typeof(WindowDbLoad), new PropertyMetadata(new ParamWaveGroupList()));

        public ParamWaveGroupList ParamUpdateProperties
        {
            get { return (ParamWaveGroupList)GetValue(ParamUpdatePropertiesProperty); }
            set { SetValue(ParamUpdatePropertiesProperty, value); }
        }


        List<string> _paramData = new List<string>();
        public List<string> ParamData
        {
            get { return this._paramData; }
            set { this._paramData = value; }
        }

        public static readonly DependencyProperty ParamSelectedPropertyProperty = DependencyProperty.Register(
    "ParamSelectedProperty", typeof(ParamWaveGroup),
    typeof(WindowDbLoad), new PropertyMetadata(new ParamWaveGroup()));

        public ParamWaveGroup ParamSelectedProperty
        {
            get { return (ParamWaveGroup)GetValue(ParamSelectedPropertyProperty); }
            set { SetValue(ParamSelectedPropertyProperty, value); }
        }

        public WindowDbLoad()
        {
            InitializeComponent();
            this.DataContext = this;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            Initial();

        }

        private void Initial()
        {
            // Clearing first keeps a reload after deletion from duplicating rows.
            ParamUpdateProperties.PWaveGroupList.Clear();
            var waveGroupInfos = DBWaveLibOperation.Dbo.GetAllWaveGroupsSimpleInfo();
            foreach (var wInfo in waveGroupInfos)
            {
                ParamUpdateProperties.PWaveGroupList.Add(wInfo);
            }
            // Every load starts with all rows unchecked, including the reload after a delete.
            SetAllCheckedStatus(false);
            SetBtnOKStatus();
        }

        private void dgConfigList_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            // 行号显示
            e.Row.Header = e.Row.GetIndex() + 1;
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // Counts checked rows and stops at the second one, so a selection of three rows is
            // rejected as soon as the second is found. Zero checked rows is rejected below with
            // the same message.
            bool isChecked = false; int qtySelected = 0;
            ParamWaveGroup selected = null;
            foreach (var rowItem in ParamUpdateProperties.PWaveGroupList)
            {
                if (rowItem.IsItemChecked == true)
                {
                    isChecked = true;
                    selected = rowItem;
                    qtySelected++;
                    if (qtySelected > 1)
                    {
                        MessageBox.Show("当前仅可选择一项，请确认！", "提示",
                                                     MessageBoxButton.OKCancel,
                                                     MessageBoxImage.Warning);
                        return;
                    }
                }
            }

            if (!isChecked)
            {
                MessageBox.Show("当前仅可选择一项，请确认！", "提示",
                                             MessageBoxButton.OKCancel,
                                             MessageBoxImage.Warning);
                return;
            }

            try
            {
                // The caller reads ParamSelectedProperty after a true DialogResult, so it is set
                // to the checked group first.
                if (MessageBoxResult.Yes == MessageBox.Show("确认要加载所选数据？", "提示",
                                          MessageBoxButton.YesNo, MessageBoxImage.Question))
                {
                    this.ParamSelectedProperty = selected;
                    this.DialogResult = true;
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                // Any exception from the prompt, the selection assignment, or closing is logged to
                // the window display instead of propagating.
                LoggingService.LogToShow(ex.Message, InformationType.Error, InformationDisplayMode.WindowOnly);
            }


        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // False tells a caller that opened the window as a dialog that nothing was chosen.
            this.DialogResult = false;
            this.Close();
        }

        bool IsValidation()
        {
            return true;
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Sets the header flag only once no row is left unchecked. It never clears the flag; the
        /// Unchecked handler does that.
        /// </summary>
        private void chkIsItemChecked_Checked(object sender, RoutedEventArgs e)
        {
            bool allChecked = true;
            foreach (var rowItem in ParamUpdateProperties.PWaveGroupList)
            {
                if (rowItem.IsItemChecked == false)
                {
                    allChecked = false;
                    break;
                }
            }

            if (allChecked == true)
            {
                ParamUpdateProperties.IsAllCheckedImport = true;
            }
        }

        private void chkIsItemChecked_Unchecked(object sender, RoutedEventArgs e)
        {
            // Unchecking any single row clears the header flag.
            ParamUpdateProperties.IsAllCheckedImport = false;
        }

        private void chkIsAllChecked_Checked(object sender, RoutedEventArgs e)
        {
            // Copies the current header flag onto every row.
            SetAllCheckedStatus(ParamUpdateProperties.IsAllCheckedImport);
        }

        /// <summary>
        /// Left empty, so unchecking the header keeps each row's state; rows are cleared only one
        /// by one or by Initial.
        /// </summary>
        private void chkIsAllChecked_Unchecked(object sender, RoutedEventArgs e)
        {
        }

        private void btnDeleteRecords_Click(object sender, RoutedEventArgs e)
        {
            // Deletes every checked row, not just one. If a delete throws partway, the earlier
            // groups stay deleted, the list is not reloaded, and the error is shown in a message
            // box.
            bool isChecked = false; int qtyDeleted = 0;
            try
            {
                SetBtnOKStatus();
                foreach (var rowItem in ParamUpdateProperties.PWaveGroupList)
                {
                    if (rowItem.IsItemChecked == true)
                    {
                        isChecked = true;
                        break;
                    }
                }

                if (!isChecked)
                {
                    MessageBox.Show("需选择记录", "提示", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }

                if (MessageBoxResult.No == MessageBox.Show("确认删除当前波形数据？确认后，将执行删除。", "提示",
                                             MessageBoxButton.YesNo, MessageBoxImage.Question))
                    return;
                else
                {
                    // The loop only removes database records and folders. The collection itself is
                    // rebuilt afterwards by Initial.
                    foreach (var rowItem in ParamUpdateProperties.PWaveGroupList)
                    {
                        if (rowItem.IsItemChecked == true)
                        {
                            DeleteWaveGroupRecord(rowItem);
                            qtyDeleted++;
                        }
                    }
                }
                Initial();
                SetBtnOKStatus();
                MessageBox.Show("删除成功", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        private void DeleteWaveGroupRecord(ParamWaveGroup pWaveGroup)
        {
            // The database record goes first, so a failure on disk leaves the folder without its
            // record.
            DBWaveLibOperation.Dbo.DeleteWaveGroupInfo(pWaveGroup.ID);

            // The folder name joins DesName and ID with an underscore; for example, DesName "W"
            // and ID 12 give "W_12" under WaveLibOperation.FilePathWaveLibData.
            string modelPath = string.Format("{0}_{1}", pWaveGroup.DesName, pWaveGroup.ID);
            string waveFilePath = System.IO.Path.Combine(WaveLibOperation.FilePathWaveLibData, modelPath);
            if (Directory.Exists(waveFilePath))
            {
                // Files are deleted first because Directory.Delete without the recursive flag
                // removes only an empty folder. A missing folder is skipped.
                string[] files = Directory.GetFiles(waveFilePath);
                foreach (string file in files)
                {
                    File.Delete(file);
                }
                Directory.Delete(waveFilePath);
            }
        }
        /// <summary>
        /// An empty list disables both OK and delete, so neither action can start from an empty
        /// grid.
        /// </summary>
        private void SetBtnOKStatus()
        {
            if (ParamUpdateProperties.PWaveGroupList.Count == 0)
            {
                btnOK.IsEnabled = false;
                btnDeleteRecords.IsEnabled = false;
            }
            else
            {
                btnOK.IsEnabled = true;
                btnDeleteRecords.IsEnabled = true;
            }
        }

        private void SetAllCheckedStatus(bool isChecked)
        {
            foreach (var grpItem in ParamUpdateProperties.PWaveGroupList)
            {
                grpItem.IsItemChecked = isChecked;
            }
        }

    }
}
