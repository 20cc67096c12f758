/*
 * Models a list of waveform groups and the groups in it. ParamWaveGroupList holds an observable
 * collection of ParamWaveGroup plus a select-all flag. Each ParamWaveGroup carries a freshly
 * created parameter object for every waveform kind, along with a wave type value, a power
 * attenuation and checked and selected flags. All setters compare first and call OnPropertyChanged
 * only on a change. Replacing a nested parameter object notifies on the group, while edits inside
 * that object notify only on the object itself.
 */
using Util;
using System.Collections.ObjectModel;

namespace SimDb_BELTALOR
{
    /// <summary>
    /// 波形组列表(集合)
    /// </summary>
    public class ParamWaveGroupList : Entity
    {
        /// <summary>
        /// 全选
        /// </summary>
        private bool _isAllCheckedImport = false;
        /// <summary>
        /// 波形组集合
        /// </summary>
        private ObservableCollection<ParamWaveGroup> _pWaveGroupList = new ObservableCollection<ParamWaveGroup>();

        /// <summary>
        /// 波形组集合
        /// </summary>
        public ObservableCollection<ParamWaveGroup> PWaveGroupList
        {
            get { return _pWaveGroupList; }
            set
            {
                // Replacing the collection notifies under PWaveGroupList. Adding or removing
                // groups instead raises the collection's own CollectionChanged, so listeners bound
                // only to this property miss those changes.
                if (value != _pWaveGroupList)
                {
                    _pWaveGroupList = value;
                    OnPropertyChanged("PWaveGroupList");
                }
            }
        }
        /// <summary>
        /// 是否全选
        /// </summary>
        public bool IsAllCheckedImport
        {
            get { return _isAllCheckedImport; }
            set
            {
                // Setting the select-all flag only stores it. It does not set IsItemChecked on the
                // groups, and checking every group does not set this flag either.
                if (value != _isAllCheckedImport)
                {
                    _isAllCheckedImport = value;
                    OnPropertyChanged("IsAllCheckedImport");
                }
            }
        }
    }

    /// <summary>
    /// 波形组
    /// </summary>
    public class ParamWaveGroup : ParamBaseWaveData
    {
        /// <summary>
        /// Seven display labels, matching the labels in the field comments below. The array is
        /// static and assignable, so a change to it or to an entry shows for every group at once.
        /// </summary>
        public static string[] WavesTypeDes = { "Link4A", "Link11", "Link16", "Tacan", "Ads-b", "模拟调制", "数字调制" };
        /// <summary>
        /// Every group creates all seven parameter objects when it is constructed, so each property
        /// returns a non-null object until a caller assigns null.
        /// </summary>
        private ParamAdsB _pAdsB = new ParamAdsB();
        /// <summary>
        /// "数字调制"
        /// </summary>
        private ParamDM _pDM = new ParamDM();
        /// <summary>
        /// "Tacan"
        /// </summary>
        private ParamTaKa _pTaKa = new ParamTaKa();
        /// <summary>
        /// "模拟调制"
        /// </summary>
        private ParamAM _pAM = new ParamAM();
        /// <summary>
        /// 是否被勾选
        /// </summary>
        private bool _isItemChecked = false;
        /// <summary>
        /// Power attenuation starts at 0. It is stored apart from the Atten value inside each
        /// parameter object, and nothing here combines the two.
        /// </summary>
        private float _powerAtten = 0;
        /// <summary>
        /// Link4A is the default type. Changing EWaveType leaves all seven parameter objects in
        /// place with their values.
        /// </summary>
        private EnumWaveType _eWaveType = EnumWaveType.Link4A;
        /// <summary>
        /// "Link4A"
        /// </summary>
        private ParamLink4A _pLink4A = new ParamLink4A();
        /// <summary>
        /// "Link11"
        /// </summary>
        private ParamLink11 _pLink11 = new ParamLink11();
        /// <summary>
        /// "Link16"
        /// </summary>
        private ParamLink16 _pLink16 = new ParamLink16();
        /// <summary>
        /// 是否处于选中状态
        /// </summary>
        private bool _isSelected = false;

        /// <summary>
        /// 功率衰减
        /// </summary>
        public float PowerAtten
        {
            get { return _powerAtten; }
            set
            {
                if (value != _powerAtten)
                {
                    _powerAtten = value;
                    OnPropertyChanged("PowerAtten");
                }
            }
        }
        /// <summary>
        /// 波形类型
        /// </summary>
        public EnumWaveType EWaveType
        {
            get { return _eWaveType; }
            set
            {
                // Enum != compares underlying values, so reassigning the current type raises
                // nothing.
                if (value != _eWaveType)
                {
                    _eWaveType = value;
                    OnPropertyChanged("EWaveType");
                }
            }
        }
        /// <summary>
        /// "Link16"
        /// </summary>
        public ParamLink16 PLink16
        {
            get { return _pLink16; }
            set
            {
                // The setter compares with != before storing. Assigning null replaces the object
                // and notifies, after which the getter returns null; the other six object setters
                // behave the same way.
                if (value != _pLink16)
                {
                    _pLink16 = value;
                    OnPropertyChanged("PLink16");
                }
            }
        }
        /// <summary>
        /// "Link11"
        /// </summary>
        public ParamLink11 PLink11
        {
            get { return _pLink11; }
            set
            {
                if (value != _pLink11)
                {
                    _pLink11 = value;
                    OnPropertyChanged("PLink11");
                }
            }
        }
        /// <summary>
        /// "Link4A"
        /// </summary>
        public ParamLink4A PLink4A
        {
            get { return _pLink4A; }
            set
            {
                if (value != _pLink4A)
                {
                    _pLink4A = value;
                    OnPropertyChanged("PLink4A");
                }
            }
        }
        /// <summary>
        /// "Ads-b"
        /// </summary>
        public ParamAdsB PAdsB
        {
            get { return _pAdsB; }
            set
            {
                if (value != _pAdsB)
                {
                    _pAdsB = value;
                    OnPropertyChanged("PAdsB");
                }
            }
        }
        /// <summary>
        /// "数字调制"
        /// </summary>
        public ParamDM PDM
        {
            get { return _pDM; }
            set
            {
                if (value != _pDM)
                {
                    _pDM = value;
                    OnPropertyChanged("PDM");
                }
            }
        }
        /// <summary>
        /// "Tacan"
        /// </summary>
        public ParamTaKa PTaKa
        {
            get { return _pTaKa; }
            set
            {
                if (value != _pTaKa)
                {
                    _pTaKa = value;
                    OnPropertyChanged("PTaKa");
                }
            }
        }
        /// <summary>
        /// "模拟调制"
        /// </summary>
        public ParamAM PAM
        {
            get { return _pAM; }
            set
            {
                if (value != _pAM)
                {
                    _pAM = value;
                    OnPropertyChanged("PAM");
                }
            }
        }

        /// <summary>
        /// 是否被勾选
        /// </summary>
        public bool IsItemChecked
        {
            get { return _isItemChecked; }
            set
            {
                // IsItemChecked and IsSelected are separate flags, and setting one never changes
                // the other.
                if (value != _isItemChecked)
                {
                    _isItemChecked = value;
                    OnPropertyChanged("IsItemChecked");
                }
            }
        }
        /// <summary>
        /// 是否处于选中状态
        /// </summary>
        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                if (value != _isSelected)
                {
                    _isSelected = value;
                    OnPropertyChanged("IsSelected");
                }
            }
        }

    }
}
