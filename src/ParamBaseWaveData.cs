/*
 * Abstract base shared by the waveform parameter classes in this namespace. It gives each one an
 * ID that is Guid.Empty until set and a DesName that is an empty string until set, and it reports
 * changes through Util.Entity. ParamWaveLib keeps these as a mixed collection of this base type.
 */
using System;
using Util;

namespace SimDb_BELTALOR
{
    public abstract class ParamBaseWaveData : Util.Entity
    {
        private string _desName = string.Empty;
        private System.Guid _id = System.Guid.Empty;

        public System.Guid ID
        {
            get { return _id; }
            set
            {
                if (value != _id)
                {
                    _id = value;
                    OnPropertyChanged("ID");
                }
            }
        }

        public string DesName
        {
            get { return _desName; }
            set
            {
                if (_desName != value)
                {
                    _desName = value;
                    OnPropertyChanged("DesName");
                }
            }
        }
    }
}
