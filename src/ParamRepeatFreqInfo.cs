/*
 * Stores pulse repetition settings in the same shape as the carrier class: a type selector, a
 * change block, a fixed value as text and a 36-entry float table. Setters notify only on a
 * differing value, and object and array properties compare by reference. RepeatFreqTypeDes gives
 * display text for ten kinds in index order.
 */
namespace SimDb_BELTALOR
{
    public class ParamRepeatFreqInfo : Util.Entity
    {
        public ParamRepeatFreqInfo()
        {
            // A new float array is all zeros; this loop sets all 36 entries to 10, matching the
            // FixFreq default "10".
            for (int i = 0; i < 36; i++)
            {
                _pArrayFreq[i] = 10;
            }
        }
        private EnumRepeatFreqType _eRepeatFreqType = EnumRepeatFreqType.Fix;
        public EnumRepeatFreqType ERepeatFreqType
        {
            get { return _eRepeatFreqType; }
            set
            {
                if(value !=_eRepeatFreqType)
                {
                    _eRepeatFreqType = value;
                    OnPropertyChanged("ERepeatFreqType");
                }
            }
        }


        /// <summary>
        /// These values equal the ParamChangeDataInfo defaults, so the object initializer leaves
        /// the result unchanged.
        /// </summary>
        private ParamChangeDataInfo _pChangeFreq = new ParamChangeDataInfo()
        { MinData = "10", MaxData = "20", Rate = "1" };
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

        private string _fixFreq = "10";
        public string FixFreq
        {
            get { return _fixFreq; }
            set
            {
                if(value !=_fixFreq)
                {
                    _fixFreq = value;
                    OnPropertyChanged("FixFreq");
                }
            }
        }

        private float[] _pArrayFreq = new float[36];
        public float[] PArrayFreq
        {
            get { return _pArrayFreq; }
            set
            {
                // Replacing the array notifies; changing one of its entries does not.
                if(value != _pArrayFreq)
                {
                    _pArrayFreq = value;
                    OnPropertyChanged("PArrayFreq");
                }
            }
        }

        /// <summary>
        /// 脉冲重复周期类型 10种
        /// </summary>
        public static string[] RepeatFreqTypeDes = new string[]{
        "固定", //0
        "脉组参差",  //1
        "脉间参差",  //2
        "重频滑变(周期递增)",  //3
        "重频滑变(周期递减)",  //4
        "重频滑变(双线性)",  //5
        "重频抖动(5%)",  //6
        "重频抖动(10%)", //7
        "重频抖动(20%)", //8
        "重频抖动(30%)"  //9
        };


    }
}
