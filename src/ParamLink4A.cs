/*
 * Holds the settings for one Link4A waveform: carrier, delay, attenuation, transmit mode, segment
 * count, cycle period and packet mode. Each setter compares the new value with the stored one and
 * calls OnPropertyChanged only when they differ. No setter checks ranges.
 */
using System;
using Util;

namespace SimDb_BELTALOR
{
    public class ParamLink4A : ParamBaseWaveData
    {
        /// <summary>
        /// A new instance starts with a carrier of 960, no delay or attenuation, Single transmit,
        /// 10 segments, a cycle period of 1 and the ControlPacket mode.
        /// </summary>
        private float _freq = 960;
        private float _initialDelay = 0f;
        private float _atten = 0f;
        private EnumTxModeGen _modeGen = EnumTxModeGen.Single;
        private float _dataSegCount = 10;
        private float _cyclePeriod = 1;
        private EnumLink4APacketMode _packetMode = EnumLink4APacketMode.ControlPacket;
        private System.Guid _waveGroupId = System.Guid.Empty;

        public System.Guid WaveGroupId
        {
            get { return _waveGroupId; }
            set
            {
                // Guid compares by value, so an equal id raises no notification.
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
                // Switching ModeGen leaves CyclePeriod and DataSegCount untouched, so the values
                // set for cycling survive a return to Single.
                if (!_modeGen.Equals(value))
                {
                    _modeGen = value;
                    OnPropertyChanged("ModeGen");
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
        /// 数据包模式
        /// </summary>
        public EnumLink4APacketMode PacketMode
        {
            get
            {
                return _packetMode;
            }
            set
            {
                // PacketMode is stored as given, and no other field changes with it.
                if (!_packetMode.Equals(value))
                {
                    _packetMode = value;
                    OnPropertyChanged("PacketMode");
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
                // The count is a float, so 10.5 or -1 is stored and notifies, while writing the
                // current value is silent.
                if (_dataSegCount != value)
                {
                    _dataSegCount = value;
                    OnPropertyChanged("DataSegCount");
                }
            }
        }
    }
}
