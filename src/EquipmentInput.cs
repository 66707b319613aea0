/*
 * Describes a behavior request as a name with named parameters; GetParam throws rather than
 * returning null.
 */
using System.Linq;

namespace Brilelin.PDA.Client.Common
{
    public enum ParamDirection
    {
        Output = 0,
        Input = 1
    }

    public class EquipmentExcuteParam
    {
        public string Name { get; set; }
        public string Value { get; set; }
        public ParamDirection Direction { get; set; }
    }
    public class ExcuteBehavior
    {
        public string BehaviorName { get; set; }
        public EquipmentExcuteParam[] Params { get; set; }

        public string GetParam(string name)
        {
            // A null Params array, a missing name and a null Value all throw the same exception;
            // names match case-sensitively, and the first match wins.
            var param = Params == null ? null : Params.FirstOrDefault(x => x.Name == name);
            var val = param == null ? null : param.Value;
            if (val == null)
            {
                var msg = string.Format("使用该设备的{0}功能必须提供{1}参数", BehaviorName, name);
                throw new EquipmentExcuteException(msg);
            }
            return val;
        }
    }

}
