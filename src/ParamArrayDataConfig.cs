/*
 * An observable pair of an integer Num and a float Value, both defaulting to 10. As in the other
 * entities, a setter only stores the value and notifies when it actually changes.
 */
using System;
using Util;

namespace SimDb_BELTALOR
{
    /// <summary>
    /// 数据长度基数配置
    /// </summary>
    public class ParamArrayDataConfig : Entity
    {
        private int _num = 10;
        
        private float _value = 10;
        /// <summary>
        /// 个数
        /// </summary>
        public int Num
        {
            get { return _num; }
            set
            {
                if (!value.Equals(_num))
                {
                    _num = value;
                    OnPropertyChanged("Num");
                }
            }
        }
        /// <summary>
        /// 值
        /// </summary>
        public float Value
        {
            get { return _value; }
            set
            {
                // Value is a float, so 10 and 10.0f match and stay silent. NaN is stored but
                // notifies on every write, because it never equals itself.
                if (value != _value)
                {
                    _value = value;
                    OnPropertyChanged("Value");
                }
            }
        }

    }
}
