/*
 * Holds a frame period as text and a pulse count as an unsigned integer, both starting at 10, and
 * notifies when either changes.
 */
namespace SimDb_BELTALOR
{
    public class ParamFrameInfo : Util.Entity
    {
        private string _framePeriod = "10";
        public string FramePeriod
        {
            get { return _framePeriod; }
            set
            {
                if (value != _framePeriod)
                {
                    _framePeriod = value;
                    OnPropertyChanged("FramePeriod");
                }
            }
        }

        /// <summary>
        /// 脉冲个数
        /// </summary>
        private uint _pulseCount = 10;
        /// <summary>
        /// Being uint, the count cannot hold a negative number, and zero is accepted.
        /// </summary>
        public uint PulseCount
        {
            get { return _pulseCount; }
            set
            {
                if(value != _pulseCount)
                {
                    _pulseCount = value;
                    OnPropertyChanged("PulseCount");
                }
            }
        }
    }
}
