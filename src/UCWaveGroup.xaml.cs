/*
 * Hosts the WPF editor for one wave group: a ParamWaveGroup object is bound as DataContext, and
 * the matching parameter panel is shown for its wave type. Loading from an XML file or the wave
 * library goes through SetDataToUI, which swaps the bound object, re-runs each Set*Control method
 * that enables or disables boxes, and reports the wave type and selection to DbEvents under this
 * control's flag index. Saving writes to an XML file or to the wave library, choosing update or
 * add by the group name. WaveTypeIndexConverter maps the combo box index to EnumWaveType and back.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Xml.Serialization;
using Util;
using Designer;

namespace SimDb_BELTALOR
{
    /// <summary>
    /// UCWaveGroup.xaml 的交互逻辑
    /// </summary>
    public partial class UCWaveGroup : UserControl, IUiOperation<ParamWaveGroup>
    {
        const string ADD = "[新增]";
        const string DELETE = "[删除]";
        /// <summary>
        /// Used as the operation tag in the failure messages logged by SetDataToUI and
        /// btnWaveSave_Click.
        /// </summary>
        const string SAVE = "[保存]";
        /// <summary>
        /// Returns the same object as GetDataFromUI, the one bound as DataContext, so edits made
        /// through bindings are already in it.
        /// </summary>
        public ParamWaveGroup CurParam
        {
            get { return param; }
            private set { param = value; }
        }
        private DataValidator dataValidator = new DataValidator();
        //验证数据有效性文件路径
        private string validateFolder = AppDomain.CurrentDomain.BaseDirectory + "\\..\\CommunicationRadar\\ConfigFiles\\DataValidateFiles\\";
        /// <summary>
        /// Replaced, not copied into, by SetDataToUI, so any reference taken earlier through
        /// CurParam or GetDataFromUI keeps pointing at the old object.
        /// </summary>
        ParamWaveGroup param = new ParamWaveGroup();
        private Grid[] gridArray = null;
        /// <summary>
        /// Identifies this control in every DbEvents.Instance.OnWaveStatusChanged call.
        /// </summary>
        private int _flagIndex = 0;
        /// <summary>
        /// Passed by reference to each OnWaveStatusChanged call, so the event side can write its
        /// result back into this field.
        /// </summary>
        private bool _isWaveSelectOK = false;

        public UCWaveGroup(int flagIndex)
        {
            // InitializeComponent must run first because ControlUIState reads the named grids and
            // text boxes it creates, and the validator must be loaded before ControlUIState
            // searches it.
            InitializeComponent();
            dataValidator.InitialArray(new List<string>() { validateFolder + "波形基础参数.xml" });
            _flagIndex = flagIndex;
            ControlUIState();
            InitialEvent();
        }



        private void dgConfigList_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            // GetIndex is zero-based, so the first row is labelled 1.
            e.Row.Header = e.Row.GetIndex() + 1;
        }

        private void Grid_Loaded(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// 读取验证文件　根据目标和参数名称控制ＵＩ状态
        /// </summary>
        public void ControlUIState()
        {
            // Only the Link4A and Link16 panels get range tooltips; text boxes in the other panels
            // are not looked up.
            gridArray = new Grid[] { GridParamLink4A, GridParamLink16 };
            foreach (var g in gridArray)
            {
                foreach (var item in g.Children)
                {
                    if (item is TextBox)
                    {
                        // Matches by the text box's Name, so a box is only given a tooltip when
                        // its Name equals an entry in the validation file.
                        List<DataValidateElement> list = dataValidator.SearchElement(((TextBox)item).Name, 0);
                        ParamValid paramValid = new ParamValid();
                        if (list.Count > 0)//当前目标中存在该参数才进行ParamValid参数设置
                        {
                            // An exclusive bound is pulled inward by one step; for example Min 0,
                            // Max 10, Step 0.5 with IncludeMax false and IncludeMin true gives the
                            // range [0, 9.5] with increment 0.5.
                            paramValid.Maximum = (decimal)(list[0].IncludeMax ? list[0].Max : list[0].Max - list[0].Step);
                            paramValid.Minimum = (decimal)(list[0].IncludeMin ? list[0].Min : list[0].Min + list[0].Step);
                            paramValid.Increment = (decimal)(list[0].Step);
                            paramValid.DecimalPlaces = dataValidator.GetDecimalPlaces(list[0].Step);
                            ((TextBox)item).ToolTip = string.Format("范围:[{0},{1}] 步进:{2}", paramValid.Minimum, paramValid.Maximum, paramValid.Increment);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Hands back the live bound object rather than reading values out of the controls, since
        /// two-way bindings have already written them into it.
        /// </summary>
        public ParamWaveGroup GetDataFromUI()
        {
            return param;
        }

        public void SetDataToUI(ParamWaveGroup paramSet)
        {
            // Any exception from the Set* calls or the DbEvents notification is logged and shown
            // as a dialog, and param stays the new object even if a later step failed.
            try
            {
                param = paramSet;
                this.DataContext = param;
                //控制界面显示状态
                SetWaveTypeChanged();
                SetChnStatus();
                SetDMEcarrierFreqType();
                SetModeGenControl();
                SetEAMFMModenControl();
                SetDM_EFMTypeControl();
                //加载参数后进行波形的选中
                DbEvents.Instance.OnWaveStatusChanged(_flagIndex, param.EWaveType, param.IsSelected, true, ref _isWaveSelectOK);
            }
            catch (Exception ex)
            {
                LoggingService.LogToShow(string.Format("{0}：执行失败，{1}_{2}", SAVE, param.DesName, ex.Message),
                    InformationType.Alert, InformationDisplayMode.ShowDialog);
            }
        }
        public void InitialEvent()
        {
        }

        #region 保存加载参数文件
        /// <summary>
        /// Errors opening the file or deserializing it are not caught here and reach the caller; a
        /// successful read goes through SetDataToUI, so the UI and DbEvents are refreshed as with a
        /// library load.
        /// </summary>
        public void LoadParam(string filePath)
        {
            using (FileStream stream = File.OpenRead(filePath))
            {
                SetDataToUI((ParamWaveGroup)new XmlSerializer(typeof(ParamWaveGroup)).Deserialize(stream));
            }
        }

        public void SaveParam(string filePath)
        {
            // File.Create truncates an existing file, so the file ends up holding only the current
            // param.
            using (FileStream stream = File.Create(filePath))
            {
                new XmlSerializer(typeof(ParamWaveGroup)).Serialize(stream, param);
            }
        }
        #endregion
        #region 输入参数验证
        /// <summary>
        /// Returns true for any state, so btnWaveSave_Click goes straight on to the confirmation
        /// dialog.
        /// </summary>
        public bool Valideted()
        {
            return true;
        }

      
        #endregion
        private void CmbWaveType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                //防止初始化时执行
                if (GridParamLink4A == null) return;
                // Notifies DbEvents before the panels are switched; if the handler throws, the
                // catch below sets EWaveType from the text the combo box shows and the panels are
                // not switched.
                DbEvents.Instance.OnWaveStatusChanged(_flagIndex, param.EWaveType, param.IsSelected, false, ref _isWaveSelectOK);

                SetWaveTypeChanged();
                SetModeGenControl();
            }
            catch (Exception ex)
            {
                // The wave type's number is its position in WavesTypeDes; text not found there
                // gives -1, which is cast to EnumWaveType unchanged.
                param.EWaveType = (EnumWaveType)Array.IndexOf(ParamWaveGroup.WavesTypeDes, Convert.ToString(((ComboBox)sender).SelectionBoxItem));
                MessageBox.Show(ex.Message, "提示", MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }
        /// <summary>
        /// Exactly one of the seven panels is visible for a listed wave type; any other value
        /// collapses them all.
        /// </summary>
        private void SetWaveTypeChanged()
        {
            GridParamLink4A.Visibility = param.EWaveType == EnumWaveType.Link4A ? Visibility.Visible : Visibility.Collapsed;
            GridParamLink16.Visibility = param.EWaveType == EnumWaveType.Link16 ? Visibility.Visible : Visibility.Collapsed;
            GridParamLink11.Visibility = param.EWaveType == EnumWaveType.Link11 ? Visibility.Visible : Visibility.Collapsed;
            GridParamTaKa.Visibility = param.EWaveType == EnumWaveType.Tacan ? Visibility.Visible : Visibility.Collapsed;
            GridParamAdsB.Visibility = param.EWaveType == EnumWaveType.AdsB ? Visibility.Visible : Visibility.Collapsed;
            GridParamAM.Visibility = param.EWaveType == EnumWaveType.AM ? Visibility.Visible : Visibility.Collapsed;
            GridParamDM.Visibility = param.EWaveType == EnumWaveType.DM ? Visibility.Visible : Visibility.Collapsed;
        }

        private void btnOpenCh_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The event is raised with the new state before param.IsSelected changes, so a
                // throwing handler leaves the channel closed and the buttons untouched.
                DbEvents.Instance.OnWaveStatusChanged(_flagIndex, param.EWaveType, true, false, ref _isWaveSelectOK);
                param.IsSelected = true;
                SetChnStatus();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        private void btnCloseCh_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Same order as opening: if the event handler throws, param stays selected.
                DbEvents.Instance.OnWaveStatusChanged(_flagIndex, param.EWaveType, false, false, ref _isWaveSelectOK);
                param.IsSelected = false;
                SetChnStatus();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        private void SetChnStatus()
        {
            // Open is enabled only while the channel is closed and Close only while it is open, so
            // the two buttons are never both enabled.
            btnOpenCh.IsEnabled = !param.IsSelected;
            btnCloseCh.IsEnabled = param.IsSelected;
            // ColorConverter reads this as #AARRGGBB, so a selected channel gets a faint
            // translucent tint and a closed one a transparent background.
            System.Windows.Media.Color c = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#0F55FFFF");
            this.Background = param.IsSelected ? new System.Windows.Media.SolidColorBrush(c) : System.Windows.Media.Brushes.Transparent;
        }

        private void btnWaveSave_Click(object sender, RoutedEventArgs e)
        {
            bool isUpdate = false;
            try
            {
                if (!Valideted())
                {
                    return;
                }

                // Declining the first dialog saves nothing and shows no message.
                if (MessageBoxResult.Yes == MessageBox.Show("确认保存当前数据？", "提示", MessageBoxButton.YesNo, MessageBoxImage.Question))
                {
                    // IsOKWaveGroupName returns false only when the name is found on a group with
                    // this same ID, which routes to update; a name that is not found, or is found
                    // on a different ID, routes to add.
                    if (!IsOKWaveGroupName(param.DesName, param.ID))
                    {
                        isUpdate = true;
                        //更新时询问
                        if (MessageBoxResult.No == MessageBox.Show("已存在该雷达波形名称，是否覆盖？\r\n若是，点击【是】\r\n若否，请重新输入波形名称！", "提示", MessageBoxButton.YesNo, MessageBoxImage.Question))
                        {
                            return;
                        }
                    }
                    if (isUpdate)
                    {
                        DBWaveLibOperation.Dbo.UpdateWaveGroupInfo(param);
                    }
                    else
                    {
                        DBWaveLibOperation.Dbo.AddWaveGroupInfo(param);
                    }
                    // Reached after either an update or an add; any database exception instead
                    // lands in the catch and is logged with the SAVE tag.
                    MessageBox.Show(string.Format("雷达波形{0}保存成功！", param.DesName), "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
            }
            catch (Exception ex)
            {
                LoggingService.LogToShow(string.Format("{0}：执行失败，{1}_{2}", SAVE, param.DesName, ex.Message),
                    InformationType.Alert, InformationDisplayMode.ShowDialog);
            }
        }

        private void btnWaveLoad_Click(object sender, RoutedEventArgs e)
        {
            WindowDbLoad wnd = new WindowDbLoad();
            bool? dialog = wnd.ShowDialog();
            // Cancelling the dialog, or confirming with nothing chosen, leaves the current data as
            // it is.
            if (true == dialog && null != wnd.ParamSelectedProperty)
            {
                //加载并设置界面参数
                ParamWaveGroup wave = DBWaveLibOperation.Dbo.GetWaveGroupDetailedInfoByWavegroupId(wnd.ParamSelectedProperty.ID);
                // The loaded group takes over this control's open/closed state, so loading a wave
                // never opens or closes the channel.
                wave.IsSelected = param.IsSelected;//传入波形类型和是否选中状态
                try
                {
                    // DbEvents is told about the new wave type before the UI switches; if it
                    // throws, the message is shown and the previous data stays bound.
                    DbEvents.Instance.OnWaveStatusChanged(_flagIndex, wave.EWaveType, wave.IsSelected, false, ref _isWaveSelectOK);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "提示", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }
                SetDataToUI(wave);
            }
        }

        /// <summary>
        /// 判断雷达波形名称是否可新增
        /// 同名且ID相同：false；否则：true
        /// </summary>
        /// <param name="waveGroupName"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        private bool IsOKWaveGroupName(string waveGroupName, Guid id)
        {
            //对数据库进行操作
            List<ParamWaveGroup> wave = DBWaveLibOperation.Dbo.GetAllWaveGroupsSimpleInfo();
            // FirstOrDefault takes the first group with this name; the comparison is exact and
            // case-sensitive.
            var search = wave.Where(d => d.DesName == waveGroupName).FirstOrDefault();

            if (search == null)
            {
                return true;
            }
            else if (search.ID == id)
            {
                return false;
            }
            else
                return true;
        }

        #region 事件处理
        private void Cmb_DM_ECarrierFreqType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SetDMEcarrierFreqType();
        }

        private void SetDMEcarrierFreqType()
        {
            // Fixed carrier frequency enables only the frequency box; any other carrier type
            // enables the three hopping boxes instead.
            Action action = new Action(
               () =>
               {
                   //载波参数类型为固定
                   bool flag = param.PDM.ECarrierFreqType == EnumDMCarrierType.Fix;
                   //防止初始化时执行
                   if (txt_DM_Freq == null) return;
                   txt_DM_Freq.IsEnabled = flag;
                   txt_DM_HoppingInterval.IsEnabled = !flag;
                   txt_DM_HoppingStart.IsEnabled = !flag;
                   txt_DM_HoppingStop.IsEnabled = !flag;
               });
            // CheckAccess is false off the UI thread; Dispatcher.Invoke then runs the action
            // synchronously on the UI thread, because WPF controls may only be changed by the
            // thread that created them.
            if (!this.Dispatcher.CheckAccess())//非UI线程                   
            {
                this.Dispatcher.Invoke(action);//通过UI线程的Dispatcher来执行        
            }
            else
            {
                action();
            }
        }

        private void Cmb_ModeGen_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SetModeGenControl();
        }

        /// <summary>
        /// Only the panel for the current wave type is updated, so SetDataToUI and
        /// CmbWaveType_SelectionChanged call this after the type changes.
        /// </summary>
        private void SetModeGenControl()
        {
            Action action = new Action(
               () =>
               {
                   //防止初始化时执行
                   if (txt_Link4A_CyclePeriod == null) return;
                   switch (param.EWaveType)
                   {
                       case EnumWaveType.Link4A:
                           // Single mode disables the cycle period box; any other ModeGen value
                           // enables it.
                           txt_Link4A_CyclePeriod.IsEnabled = param.PLink4A.ModeGen != EnumTxModeGen.Single;
                           break;
                       case EnumWaveType.Link11:
                           txt_Link11_CyclePeriod.IsEnabled = param.PLink11.ModeGen != EnumTxModeGen.Single;
                           break;
                       case EnumWaveType.Link16:
                           txt_Link16_CyclePeriod.IsEnabled = param.PLink16.ModeGen != EnumTxModeGen.Single;
                           break;
                       case EnumWaveType.Tacan:
                           // For Tacan the rule is inverted: single mode enables the duration box,
                           // while for the other types single mode disables the cycle period.
                           txt_TaKa_DurationTime.IsEnabled = param.PTaKa.ModeGen == EnumTxModeGen.Single;
                           break;
                       case EnumWaveType.AdsB:
                           txt_AdsB_CyclePeriod.IsEnabled = param.PAdsB.ModeGen != EnumTxModeGen.Single;
                           break;
                       case EnumWaveType.AM:
                           // AM has no ModeGen; its signal status decides instead, and a
                           // continuous signal disables segment count, duration and cycle period.
                           //调幅波形类型为信号连续发射
                           bool flag = param.PAM.SigStatus == EnumAMSigStatus.Continuous;
                           //防止初始化时执行
                           if (txt_AM_DataSegCount == null) return;
                           txt_AM_DataSegCount.IsEnabled = !flag;
                           txt_AM_DurationTime.IsEnabled = !flag;
                           txt_AM_CyclePeriod.IsEnabled = !flag;
                           break;
                       case EnumWaveType.DM:
                           txt_DM_CyclePeriod.IsEnabled = param.PDM.ModeGen != EnumTxModeGen.Single;
                           break;
                   }
               });
            if (!this.Dispatcher.CheckAccess())//非UI线程                   
            {
                this.Dispatcher.Invoke(action);//通过UI线程的Dispatcher来执行        
            }
            else
            {
                action();
            }
        }

        private void Cmb_AM_EAMFMModen_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SetEAMFMModenControl();
        }

        /// <summary>
        /// AM mode enables the AM coefficient box and every other mode enables the FM coefficient
        /// box, so exactly one of the two is editable.
        /// </summary>
        private void SetEAMFMModenControl()
        {
            Action action = new Action(
               () =>
               {
                   // Reads the bound object, so the combo box binding must have already written
                   // the new mode before this runs.
                   bool flag = param.PAM.EAMFMMode == EnumAMFMMode.AM;
                   //防止初始化时执行
                   if (txt_AM_AmCoef == null) return;
                   txt_AM_AmCoef.IsEnabled = flag;
                   txt_AM_FmCoef.IsEnabled = !flag;
               });
            if (!this.Dispatcher.CheckAccess())//非UI线程                   
            {
                this.Dispatcher.Invoke(action);//通过UI线程的Dispatcher来执行        
            }
            else
            {
                action();
            }
        }

        private void Cmb_DM_EFMType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SetDM_EFMTypeControl();
        }

        private void SetDM_EFMTypeControl()
        {
            Action action = new Action(
               () =>
               {
                   // Only FSK enables the FSK interval box and its label; any other FM type
                   // disables both together.
                   bool flag = param.PDM.EFMType == EnumDMFMType.FSK;
                   //防止初始化时执行
                   if (txt_DM_IntervalFMFSK == null) return;
                   txt_DM_IntervalFMFSK.IsEnabled = flag;
                   lbl_DM_IntervalFMFSK.IsEnabled = flag;
               });
            if (!this.Dispatcher.CheckAccess())//非UI线程                   
            {
                this.Dispatcher.Invoke(action);//通过UI线程的Dispatcher来执行        
            }
            else
            {
                action();
            }
        }
        #endregion
    }

    /// <summary>
    /// CmbWaveType lists WavesTypeDes in the order of EnumWaveType, so its SelectedIndex is the
    /// number of the wave type; WPF has no default conversion between an enum and an int.
    /// </summary>
    public class WaveTypeIndexConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Unboxes to the enum and then to its number, for example the member numbered 2
            // becomes SelectedIndex 2.
            return (int)(EnumWaveType)value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The value must be a boxed int or the unboxing throws; a SelectedIndex of -1 with
            // nothing selected becomes (EnumWaveType)-1.
            return (EnumWaveType)(int)value;
        }
    }
}
