/*
 * Holds the start, stop and step of a hopping carrier, defaulting to 960, 1200 and 10. ParamDM
 * owns one through its PCarrierHopping property.
 */
using Util;

namespace SimDb_BELTALOR
{
    public class ParamDMCarrierHopping:ParamBaseWaveData
    {
        private float _start = 960;
        private float _stop = 1200;
        private float _interval = 10;
        /// <summary>
        /// 跳频起始频率
        /// </summary>
        public float Start
        {
            get { return _start; }
            set
            {
                // Setters accept any float. Start may be set above Stop, and Interval may be set
                // to zero or below, without any error.
                if (_start != value)
                {
                    _start = value;
                    // Notifications raised here come from this object only. ParamDM does not
                    // forward them under PCarrierHopping.
                    OnPropertyChanged("Start");
                }
            }
        }
        /// <summary>
        /// 跳频终止频率
        /// </summary>
        public float Stop
        {
            get { return _stop; }
            set
            {
                if (_stop != value)
                {
                    _stop = value;
                    OnPropertyChanged("Stop");
                }
            }
        }
        /// <summary>
        /// 步进(间隔)
        /// </summary>
        public float Interval
        {
            get { return _interval; }
            set
            {
                if (_interval != value)
                {
                    _interval = value;
                    OnPropertyChanged("Interval");
                }
            }
        }

    }

}
