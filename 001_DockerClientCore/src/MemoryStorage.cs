/*
 * Process-wide holder of the current connection. SetData replaces it and notifies subscribers,
 * while GetData only reads it.
 */
using System;
using DockerClient.Core.Models;

namespace DockerClient.Core
{
    public class MemoryStorage
    {
        public static bool IsSudo { get; set; }

        private static ConnectionModel _data;

        public static event EventHandler<ConnectionModel> OnChangeData;

        public static ConnectionModel GetData()
        {
              return _data;
        }

        public static void SetData(ConnectionModel connectionModel)
        {
            _data = connectionModel;

            // The sender is an empty string. Handlers receive the new model, which may be null.
            OnChangeData?.Invoke("", _data);
        }
    }
}
