/*
 * Holds a minimum, a maximum and a rate as text for values that vary over a range, and notifies on
 * each real change. The two frequency classes create one each and overwrite these defaults.
 */
namespace SimDb_BELTALOR
{
    public class ParamChangeDataInfo : Util.Entity
    {
        private string _minData = "10";
        public string MinData
        {
            get { return _minData; }
            set
            {
                if(value != _minData)
                {
                    _minData = value;
                    OnPropertyChanged("MinData");
                }
            }
        }

        private string _maxData = "20";
        public string MaxData
        {
            get { return _maxData; }
            set
            {
                if(value != _maxData)
                {
                    _maxData = value;
                    OnPropertyChanged("MaxData");
                }
            }
        }

        private string _rate = "1";
        public string Rate
        {
            get { return _rate; }
            set
            {
                // String inequality compares contents, so setting an equal string raises no
                // notification.
                if(value != _rate)
                {
                    _rate = value;
                    OnPropertyChanged("Rate");
                }
            }
        }
    }
}
