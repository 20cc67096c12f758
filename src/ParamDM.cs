/*
 * Holds the settings for one digitally modulated waveform: carrier, timing, attenuation, transmit
 * mode, modulation type and framing values. It also holds a nested ParamDMCarrierHopping with the
 * start, stop and step of a hopping carrier. Each setter raises OnPropertyChanged only when the
 * value differs from the stored one. The hopping object is created with the instance and kept
 * alongside the fixed Freq, so both exist whatever ECarrierFreqType says; nothing here switches
 * between them.
 */
using System;
using Util;

namespace SimDb_BELTALOR
{
    /// <summary>
    /// Digital modulation settings.
    /// </summary>
    public class ParamDM : ParamBaseWaveData
    {
        /// <summary>
        /// Starting values: no delay or attenuation, a carrier of 960, 10 segments, Single transmit
        /// and a cycle period of 1.
        /// </summary>
        private float _initialDelay = 0f;
        private float _atten = 0f;
        private float _freq = 960;
        private float _dataSegCount = 10;
        private EnumTxModeGen _modeGen = EnumTxModeGen.Single;
        private float _cyclePeriod = 1;
        /// <summary>
        /// Fix is the default carrier type; the hopping settings stay stored whichever type is
        /// chosen.
        /// </summary>
        private EnumDMCarrierType _eCarrierFreqType = EnumDMCarrierType.Fix;

        /// <summary>
        /// Each ParamDM creates its own hopping object, so two instances share one only if a caller
        /// assigns the same object to both through PCarrierHopping.
        /// </summary>
        private ParamDMCarrierHopping _pCarrierHopping = new ParamDMCarrierHopping();
        private EnumDMFMType _eFMType = EnumDMFMType.ASK;

        /// <summary>
        /// Framing defaults: code rate 5, 10 codes per frame, an FSK interval of 2 and a frame
        /// repeat period of 10. No setter checks these against each other.
        /// </summary>
        private float _codeRate = 5;
        private float _codeLenPerFrame = 10;
        private float _intervalFMFSK = 2;
        private float _repeatPeriodFrame = 10;
        private System.Guid _waveGroupId = System.Guid.Empty;

        public System.Guid WaveGroupId
        {
            get { return _waveGroupId; }
            set
            {
                if (value != _waveGroupId)
                {
                    _waveGroupId = value;
                    OnPropertyChanged("WaveGroupId");
                }
            }
        }
        /// <summary>
        /// 载波Freq(MHz)
        /// </summary>
        public float Freq
        {
            get
            {
                return _freq;
            }
            set
            {
                if (_freq != value)
                {
                    _freq = value;
                    OnPropertyChanged("Freq");
                }
            }
        }
        /// <summary>
        /// 衰减(dB)
        /// </summary>
        public float Atten
        {
            get
            {
                return _atten;
            }
            set
            {
                if (_atten != value)
                {
                    _atten = value;
                    OnPropertyChanged("Atten");
                }
            }
        }
        /// <summary>
        /// 周期时间间隔(s)，循环方式时启用
        /// </summary>
        public float CyclePeriod
        {
            get { return _cyclePeriod; }
            set
            {
                if (_cyclePeriod != value)
                {
                    _cyclePeriod = value;
                    OnPropertyChanged("CyclePeriod");
                }
            }
        }
        /// <summary>
        /// 初始延迟(微秒)
        /// </summary>
        public float InitialDelay
        {
            get
            {
                return _initialDelay;
            }
            set
            {
                if (_initialDelay != value)
                {
                    _initialDelay = value;
                    OnPropertyChanged("InitialDelay");
                }
            }
        }

        /// <summary>
        /// 发射方式
        /// </summary>
        public EnumTxModeGen ModeGen
        {
            get
            {
                return _modeGen;
            }
            set
            {
                if (!_modeGen.Equals(value))
                {
                    _modeGen = value;
                    OnPropertyChanged("ModeGen");
                }
            }
        }
        /// <summary>
        /// 载波频率类型
        /// </summary>
        public EnumDMCarrierType ECarrierFreqType
        {
            get { return _eCarrierFreqType; }
            set
            {
                // Changing the carrier type neither resets Freq nor replaces PCarrierHopping.
                if (!_eCarrierFreqType.Equals(value))
                {
                    _eCarrierFreqType = value;
                    OnPropertyChanged("ECarrierFreqType");
                }
            }
        }
        /// <summary>
        /// 中频参数
        /// </summary>
        public ParamDMCarrierHopping PCarrierHopping
        {
            get { return _pCarrierHopping; }
            set
            {
                // Only replacing the whole object notifies under PCarrierHopping. Edits to Start,
                // Stop or Interval notify on the nested object itself, so a listener on ParamDM
                // alone does not see them. Assigning null is accepted and stored, after which the
                // getter returns null.
                if (_pCarrierHopping != value)
                {
                    _pCarrierHopping = value;
                    OnPropertyChanged("PCarrierHopping");
                }
            }
        }
        /// <summary>
        /// 调制类型
        /// </summary>
        public EnumDMFMType EFMType
        {
            get { return _eFMType; }
            set
            {
                // The modulation type only selects a stored value; IntervalFMFSK keeps its value
                // whatever type is chosen.
                if (!_eFMType.Equals(value))
                {
                    _eFMType = value;
                    OnPropertyChanged("EFMType");
                }
            }
        }
        /// <summary>
        /// 码速率
        /// </summary>
        public float CodeRate
        {
            get { return _codeRate; }
            set
            {
                if (_codeRate != value)
                {
                    _codeRate = value;
                    OnPropertyChanged("CodeRate");
                }
            }
        }
        /// <summary>
        /// 每帧码长度
        /// </summary>
        public float CodeLenPerFrame
        {
            get { return _codeLenPerFrame; }
            set
            {
                // Stored as a float, so a fractional code length such as 10.5 is accepted as is.
                if (_codeLenPerFrame != value)
                {
                    _codeLenPerFrame = value;
                    OnPropertyChanged("CodeLenPerFrame");
                }
            }
        }
        /// <summary>
        /// 间隔 FM FSK
        /// </summary>
        public float IntervalFMFSK
        {
            get { return _intervalFMFSK; }
            set
            {
                if (_intervalFMFSK != value)
                {
                    _intervalFMFSK = value;
                    OnPropertyChanged("IntervalFMFSK");
                }
            }
        }
        /// <summary>
        /// 帧重复周期
        /// </summary>
        public float RepeatPeriodFrame
        {
            get { return _repeatPeriodFrame; }
            set
            {
                if (_repeatPeriodFrame != value)
                {
                    _repeatPeriodFrame = value;
                    OnPropertyChanged("RepeatPeriodFrame");
                }
            }
        }
        /// <summary>
        /// 单次发射或者循环发射脉冲数量
        /// </summary>
        public float DataSegCount
        {
            get { return _dataSegCount; }
            set
            {
                // Float comparison: writing 10 over the default 10 is silent, while any other
                // value, including NaN, is stored and notifies.
                if (_dataSegCount != value)
                {
                    _dataSegCount = value;
                    OnPropertyChanged("DataSegCount");
                }
            }
        }
    }
}
