using System.Windows.Forms;

namespace Brilelin.PDA.Client.Common
{
    /// <summary>
    /// 设备管理类
    /// </summary>
    public interface IEquipmentCaller
    {
        /// <summary>
        /// 获取当前的数据工作空间
        /// </summary>
        Control WorkControl { get; }

        /// <summary>
        /// 获取工作空间初始化信息
        /// </summary>
        void OnWorkinitialized();

        /// <summary>
        /// 工作空间完成工作返回结果
        /// </summary>
        void OnWorkCompleted(string value);

        /// <summary>
        /// 工作空间取消工作
        /// </summary>
        void OnWorkCancel();
    }
}
