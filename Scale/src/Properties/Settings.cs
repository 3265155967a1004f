/*
 * Typed access to the program's settings through ApplicationSettingsBase. Every property reads its
 * value by name from the indexer, and DefaultSettingValue applies when the configuration has no
 * entry. Only jijianPlu has a setter, because user-scoped values may be changed at run time; the
 * application-scoped ones are read-only.
 */
using System;
using System.Configuration;

namespace Scale.Properties
{
    /// <summary>
    /// 程序设置: jijianPlu (计件商品店内码) is a user setting saved across restarts; the service
    /// address and the MQTT host and keys are application settings from Scale.exe.config.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the single shared instance so that several threads can read and write
        /// settings one at a time.
        /// </summary>
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }

        /// <summary>
        /// Setting this changes the value only in memory; it is written to the user's settings when
        /// Save is called.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("")]
        public String jijianPlu
        {
            get
            {
                return (String)this["jijianPlu"];
            }
            set
            {
                this["jijianPlu"] = value;
            }
        }

        /// <summary>
        /// This local address is used whenever Scale.exe.config has no serviceUrl entry.
        /// </summary>
        [ApplicationScopedSetting]
        [DefaultSettingValue("http://127.0.0.1:18080")]
        public String serviceUrl
        {
            get
            {
                return (String)this["serviceUrl"];
            }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("127.0.0.1")]
        public String mqttHost
        {
            get
            {
                return (String)this["mqttHost"];
            }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("scale")]
        public String mqttAccessKey
        {
            get
            {
                return (String)this["mqttAccessKey"];
            }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("scale")]
        public String mqttSecretKey
        {
            get
            {
                return (String)this["mqttSecretKey"];
            }
        }
    }
}
