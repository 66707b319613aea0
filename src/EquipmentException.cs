/*
 * Gives all equipment errors one base type, so callers can catch any of them through
 * EquipmentException or handle the load and execute subclasses separately.
 */
using System;

namespace Brilelin.PDA.Client.Common
{
    public class EquipmentException : Exception
    {
        public EquipmentException() { }
        public EquipmentException(string message) : base(message) { }
        public EquipmentException(string message, Exception innerException) : base(message, innerException) { }
    }

    public class EquipmentLoadException : EquipmentException
    {
        public EquipmentLoadException() { }
        public EquipmentLoadException(string message) : base(message) { }
        public EquipmentLoadException(string message, Exception innerException) : base(message, innerException) { }
    }

    /// <summary>
    /// ExcuteBehavior.GetParam throws this when a required parameter cannot be found.
    /// </summary>
    public class EquipmentExcuteException : EquipmentException
    {
        public EquipmentExcuteException() { }
        public EquipmentExcuteException(string message) : base(message) { }
        public EquipmentExcuteException(string message, Exception innerException) : base(message, innerException) { }
    }
}
