using System;
using System.Collections.Generic;
using CMP.Core.Models.Camera;
using CMP.Core.Windows.Interfaces;

namespace CMP.Core.Windows.Session
{
    /// <summary>
    /// The open session, autosaved to session.cmp and loaded at first use, with one started capture per camera.
    /// </summary>
    public static class Session
    {
        public static event EventHandler SessionLoading;
        public static event EventHandler SessionLoaded;

        public static SessionContent Content => throw new NotImplementedException();

        /// <summary>
        /// Keyed by the very Camera objects of Content.
        /// </summary>
        public static List<KeyValuePair<Camera, ICameraCapture>> CamerasVideoCaptures => throw new NotImplementedException();

        public static void AddCamera(Camera camera)
        {
            throw new NotImplementedException();
        }

        public static void DeleteCamera(Camera camera)
        {
            throw new NotImplementedException();
        }

        public static void WriteSession()
        {
            throw new NotImplementedException();
        }

        public static void CloseSession()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Loads the project at WorkingFileHelper.FilePath, raising SessionLoading and SessionLoaded.
        /// </summary>
        public static void ReloadSession()
        {
            throw new NotImplementedException();
        }

        public static int GenerateUniqueShapeNumber()
        {
            throw new NotImplementedException();
        }
    }
}
