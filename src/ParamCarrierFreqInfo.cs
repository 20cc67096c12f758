/*
 * Stores carrier-frequency settings as properties that raise change notifications: a type
 * selector, a change block of min, max and rate, a fixed value, and a 36-entry table with one
 * frequency per group or per pulse. Each setter updates the field and calls OnPropertyChanged with
 * the property's name only when the new value differs. The object and array properties compare
 * references, so editing an element or member in place raises no notification from this class.
 */
using Util;

namespace SimDb_BELTALOR
{
    public class ParamCarrierFreqInfo : Entity
    {
        public ParamCarrierFreqInfo()
        {
            // Field initializers run before the constructor body, so this loop replaces the 1 to
            // 18 pattern with 8000 in all 36 entries, matching the FixFreq default.
            for (int i = 0; i < 36; i++)
            {
                _pArrayFreq[i] = 8000;
            }
        }
        private EnumCarrerFreqType _eCarrierFreqType = EnumCarrerFreqType.Fix;
        public EnumCarrerFreqType ECarrierFreqType
        {
            get { return _eCarrierFreqType; }
            set
            {
                if(value != _eCarrierFreqType)
                {
                    _eCarrierFreqType = value;
                    OnPropertyChanged("ECarrierFreqType");
                }
            }
        }


        /// <summary>
        /// Replaces the 10, 20 and 1 defaults of ParamChangeDataInfo with a change range of 8000 to
        /// 11000 at rate 10, all held as text.
        /// </summary>
        private ParamChangeDataInfo _pChangeFreq = new ParamChangeDataInfo()
        { MinData = "8000", MaxData = "11000", Rate = "10" };
        public ParamChangeDataInfo PChangeFreq
        {
            get { return _pChangeFreq; }
            set
            {
                if(value != _pChangeFreq)
                {
                    _pChangeFreq = value;
                    OnPropertyChanged("PChangeFreq");
                }
            }
        }

        private string _fixFreq = "8000";
        public string FixFreq
        {
            get { return _fixFreq; }
            set
            {
                if(value != _fixFreq)
                {
                    _fixFreq = value;
                    OnPropertyChanged("FixFreq");
                }
            }
        }

        /// <summary>
        /// 36个脉组/脉位载频(MHz) ,脉组定义:三十六个脉冲组成一个脉组,每个脉组的脉冲载频按字中的对应值赋值  脉位定义:每个脉冲的脉冲载频按字中的对应值赋值
        /// </summary>
        private float[] _pArrayFreq = new float[36] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18 };
        public float[] PArrayFreq
        {
            get { return _pArrayFreq; }
            set
            {
                // This is a reference comparison, so reassigning the same array after changing its
                // entries does not notify.
                if(value != _pArrayFreq)
                {
                    _pArrayFreq = value;
                    OnPropertyChanged("PArrayFreq");
                }
            }
        }


        /// <summary>
        /// 脉冲组/脉冲载频类型
        /// </summary>
        public static string[] CarrierFreqTypeDes = new string[]{
            "固定",
            "脉组捷变",
            "脉间捷变",
            "脉组转换",
            "脉间转换",
            "脉组变化-锯齿",
            "脉组变化-三角",
            "脉间变化-锯齿",
            "脉间变化-三角"
        };
    }
}
