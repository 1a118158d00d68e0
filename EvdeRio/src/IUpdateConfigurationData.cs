/*
 * Pushes one row's pair of configuration data; updateConfigOptions defaults to false.
 */
using System;

namespace EvdeRio
{
    public interface IUpdateConfigurationData
    {
        void UpdateConfigurationData(string rowId, Tuple<string, string> data, bool updateConfigOptions = false);
    }
}
