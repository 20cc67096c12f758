/*
 * Holds a single observable collection of ParamBaseWaveData, so waveforms of different kinds can
 * sit in one list.
 */
using System.Collections.ObjectModel;
using Util;

namespace SimDb_BELTALOR
{
    /// <summary>
    /// 波形参数库 匹配配置表数据结构
    /// </summary>
    public class ParamWaveLib : Entity
    {
        /// <summary>
        /// 集合
        /// </summary>
        private ObservableCollection<ParamBaseWaveData> nodes = new ObservableCollection<ParamBaseWaveData>();

        /// <summary>
        /// 理论上用不着下面set函数本身，集合用Add Remove动作触发OnPropertyChanged
        /// </summary>
        public ObservableCollection<ParamBaseWaveData> Nodes
        {
            get { return this.nodes; }
            set
            {
                // Unlike the other setters, this one does not compare first, so assigning the same
                // collection again still raises a Nodes notification.
                nodes = value;
                OnPropertyChanged("Nodes");
            }
        }
    }
}
