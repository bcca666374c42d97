/*
 * Keeps a static table that maps camera serial numbers to permission bit masks, and answers
 * whether a given function may run on a given camera. RegisterCamera stores a camera's mask.
 * CheckCamera combines the table with the two static flags to set its ref result. The static
 * constructor sets the starting state, so an empty table falls back to AllowIfNoCameras until
 * cameras are registered.
 */
using System.Collections.Generic;
using BrataLix.CommonTypes;

namespace BrataLix.SystemManager
{
    /// <summary>
    /// Class for managing multiple cameras
    /// </summary>
    public class Mgr
    {
        /// <summary>
        /// If no "dynamic" cameras then allow the current camera to run
        /// </summary>
        internal static bool AllowIfNoCameras { get; set; }

        /// <summary>
        /// Whether or not this is a client system
        /// </summary>
        internal static bool LorlaviaClient { get; set; }

        /// <summary>
        /// Mapping for the state of the cameras
        /// </summary>
        private static Dictionary<string, short> data;

        /// <summary>
        /// Constructor for the class, initializes the class
        /// </summary>
        static Mgr()
        {
            data = new Dictionary<string, short>();
            // With this default, every check passes until a camera is registered or the flag is
            // set to false.
            AllowIfNoCameras = true;
            LorlaviaClient = false;
        }

        /// <summary>
        /// Register a camera with the Mgr class
        /// </summary>
        /// <param name="serialNumber">The serial number of the camera</param>
        /// <param name="authority">The authorization for the camera</param>
        internal static void RegisterCamera(string serialNumber, IAuthority authority)
        {
            // The indexer assignment overwrites an earlier mask for the same serial instead of
            // throwing on a duplicate, while a null serial throws ArgumentNullException.
            data[serialNumber] = authority.Get;
        }

        /// <summary>
        /// Checks to see if a function can be called on a camera
        /// </summary>
        /// <param name="serialNumber">The serial number of the camera</param>
        /// <param name="function">The function being checked</param>
        /// <param name="allowed">True if the call is valid, false if not</param>
        internal static void CheckCamera(string serialNumber, short function, ref bool allowed)
        {
            // Starting from the client flag lets a client system pass even for an unregistered
            // serial or a mask with no matching bit.
            allowed = LorlaviaClient;
            if (data.Count == 0)
            {
                // With an empty table, the serial number is never looked at.
                allowed = AllowIfNoCameras || LorlaviaClient;
                return;
            }
            // An unregistered serial leaves the result at the client flag.
            if (data.ContainsKey(serialNumber))
            {
                // With mask 5 (binary 101), function 4 gives 4 and is allowed, while function 2
                // gives 0 and keeps the earlier result. A function value with several bits passes
                // if any one of them matches.
                if ((data[serialNumber] & function) != 0)
                {
                    allowed = true;
                }
            }
        }
    }
}
