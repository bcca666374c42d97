using System;
using BrataLix.CommonTypes;
using BrataLix.SystemManager;

namespace BrataLix.Example
{
    /// <summary>
    /// The caller's authorization for a camera: a fixed permission mask
    /// </summary>
    public class Authority : IAuthority
    {
        public Authority(short mask) { Get = mask; }

        /// <summary>
        /// The permission bit mask of the camera
        /// </summary>
        public short Get { get; }
    }

    /// <summary>
    /// Registers cameras and prints which functions Mgr allows on them
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            Mgr.RegisterCamera("CAM-1", new Authority(5));
            Mgr.RegisterCamera("CAM-2", new Authority(2));
            foreach (string serialNumber in new[] { "CAM-1", "CAM-2", "CAM-3" })
            {
                Console.Write(serialNumber + ":");
                foreach (short function in new short[] { 1, 2, 4 })
                {
                    bool allowed = false;
                    Mgr.CheckCamera(serialNumber, function, ref allowed);
                    Console.Write($" {function} {(allowed ? "allowed" : "denied")}");
                }
                Console.WriteLine();
            }
        }
    }
}
