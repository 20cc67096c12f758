/*
 * Describes a pulse waveform with observable properties: the waveform type, modulation bandwidth,
 * code width, code type, a width type, a fixed width, and a 36-entry width table. Each setter
 * notifies only when the value differs; for the table this is a reference check. The static arrays
 * hold display text in index order: eight waveform kinds and two width kinds.
 */
namespace SimDb_BELTALOR
{
    public class ParamPulseInfo : Util.Entity
    {
        private EnumPulseType _ePulseType = EnumPulseType.Point;
        /// <summary>
        /// 脉冲波形类型
        /// </summary>
        public EnumPulseType EPulseType
        {
            get { return _ePulseType; }
            set
            {
                if(value != _ePulseType)
                {
                    _ePulseType = value;
                    OnPropertyChanged("EPulseType");
                }
            }
        }

        private string _bandWidth = "20";
        /// <summary>
        /// 调制带宽 (kHz 逗号分隔)
        /// </summary>
        public string BandWidth
        {
            get { return _bandWidth; }
            set
            {
                if(value != _bandWidth)
                {
                    _bandWidth = value;
                    OnPropertyChanged("BandWidth");
                }
            }
        }

        private string _codeWidth = "0.1";
        /// <summary>
        /// 码元宽度(us)
        /// </summary>
        public string CodeWidth
        {
            get { return _codeWidth; }
            set
            {
                if(value != _codeWidth)
                {
                    _codeWidth = value;
                    OnPropertyChanged("CodeWidth");
                }
            }
        }

        private EnumPulseWidthType _ePulseWidthType = EnumPulseWidthType.Fix;
        /// <summary>
        /// 脉组/脉冲宽度类型
        /// </summary>
        public EnumPulseWidthType EPulseWidthType
        {
            get { return _ePulseWidthType; }
            set
            {
                if(value != _ePulseWidthType)
                {
                    _ePulseWidthType = value;
                    OnPropertyChanged("EPulseWidthType");
                }
            }
        }

        /// <summary>
        /// 固定脉冲宽度(us)
        /// </summary>
        private string _pulseWidth = "1";
        public string PulseWidth
        {
            get { return _pulseWidth; }
            set
            {
                if(value != _pulseWidth)
                {
                    _pulseWidth = value;
                    OnPropertyChanged("PulseWidth");
                }
            }
        }


        /// <summary>
        /// Starts empty rather than null, unlike the entries of the width table before the
        /// constructor fills them.
        /// </summary>
        private string _codeType = string.Empty;
        public string CodeType
        {
            get { return _codeType; }
            set
            {
                if(value != _codeType)
                {
                    _codeType = value;
                    OnPropertyChanged("CodeType");
                }
            }
        }

        /// <summary>
        /// 脉组转换时:36个脉组宽度(us) ,脉位转换时:36个脉位宽度(us) 数组
        /// </summary>
        private string[] _pArrayValue = new string[36];
        public string[] PArrayValue
        {
            get { return _pArrayValue; }
            set
            {
                // Only a new array instance triggers the notification; writing into the existing
                // array does not.
                if(value != _pArrayValue)
                {
                    _pArrayValue = value;
                    OnPropertyChanged("PArrayValue");
                }
            }
        }

        //构造函数
        public ParamPulseInfo()
        {
            // A new string array holds nulls, so without this loop every width entry would be
            // null. The loop sets all 36 to "1", which matches the PulseWidth default.
            for (int i = 0; i < 36; i++)
            {
                _pArrayValue[i] = "1";
            }
        }

        /// <summary>
        /// 脉内波形 脉冲类型
        /// </summary>
        public static string[] PulseTypeDes = new string[]
        {
            "点频脉冲",     //0
            "线性调频(上升)",     //1
            "线性调频(下降)",   //2
            "点频连续波",    //3
            "非线性调频(上升)",   //4
            "非线性调频(下降)", //5
            "相位编码(二相码)", //6
            "相位编码(四相码)" //7
        };

        /// <summary>
        /// 脉组捷变/脉间捷变 ,脉组转换/脉间转换 脉冲宽度类型
        /// </summary>
        public static string[] PulseWidthTypeDes = new string[]
        {
            "固定", //0
            "转换"  //1
        
        };
    }
}
