/*
 * A small observable pair: an integer count Num that defaults to 10 and a text Value that defaults
 * to "0". Each setter stores the value and calls OnPropertyChanged only when it differs from the
 * stored one.
 */
using System;
using Util;

namespace SimDb_BELTALOR
{
    /// <summary>
    /// 数据显示的配置参数
    /// </summary>
    public class ParamArrayBiConfigs : Entity
    {
        private int _num = 10;
        private string _value = "0";
        /// <summary>
        /// 个数
        /// </summary>
        public int Num
        {
            get
            {
                return _num;
            }
            set
            {
                // int Equals compares values, so rewriting the same count is silent. Zero and
                // negative counts are stored without a check.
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
        public string Value
        {
            get { return _value; }
            set
            {
                // String != compares contents, so null or a different text notifies and the same
                // text does not.
                if (value != _value)
                {
                    _value = value;
                    OnPropertyChanged("Value");
                }
            }
        }
    }
}
