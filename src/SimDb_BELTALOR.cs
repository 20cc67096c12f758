/*
 * Relays wave-stream status changes through a lazily created singleton. Callers pass a flag index,
 * wave type, open state and bind need to OnWaveStatusChanged, which wraps them in
 * WaveStatusChangedEventArgs and raises WaveStatusChanged to handlers subscribed via Instance.
 */
using System;
using System.Data.Common;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Windows;

namespace SimDb_BELTALOR
{
    #region 队列监控

    public class DbEvents
    {
        static DbEvents instance = null;
        protected static object SyncRoot = new object();
        public static DbEvents Instance
        {
            get
            {
                // Creating inside the lock gives concurrent first callers one shared instance;
                // later calls still take the lock.
                lock (SyncRoot)
                {
                    if (instance == null)
                        return (instance = new DbEvents());
                }
                return instance;
            }
        }
        /// <summary>
        /// A private constructor leaves Instance as the only source of the object.
        /// </summary>
        private DbEvents() { }

        /*==============================监控波形数据状态================================*/

        /// <summary>
        /// 波形数据状态改变触发事件
        /// </summary>
        public event WaveStatusChangedEventHandler WaveStatusChanged;

        public void OnWaveStatusChanged(int flagIndex, EnumWaveType waveType, bool isOpened, bool isNeedBind, ref bool isConfigOK)
        {
            // The local copy keeps a handler unsubscribing between the null check and the call
            // from causing a null invocation.
            WaveStatusChangedEventHandler handler = WaveStatusChanged;
            if (handler != null)
            {
                handler(this, new WaveStatusChangedEventArgs(flagIndex, waveType, isOpened, isNeedBind));               
            }
        }
    }

    /// <summary>
    /// 波形流状态信息
    /// </summary>
    public class WaveStatusChangedEventArgs : EventArgs
    {
        /// <summary>
        /// 波形流类型
        /// </summary>
        public EnumWaveType WaveType { get; private set; }
        /// <summary>
        /// 波形流打开状态
        /// </summary>
        public bool IsOpened { get; private set; }
        public int FlagIndex { get; private set; }
        public bool IsNeedBind{ get; private set; }

        /// <summary>
        /// Setters are private, so values stay fixed for every handler.
        /// </summary>
        public WaveStatusChangedEventArgs(int flagIndex, EnumWaveType waveType, bool isOpened, bool isNeedBind)
        {
            this.FlagIndex = flagIndex;
            this.WaveType = waveType;
            this.IsOpened = isOpened;
            this.IsNeedBind = isNeedBind;
        }
    }   

    #endregion
}
