/*
 * Declares the program's persisted settings on ApplicationSettingsBase: each property reads and
 * writes the base indexer under its own name, so the nameof key must stay equal to the property
 * name. User-scoped values can be changed and saved per user, while the application-scoped ones
 * have only getters and come from the application configuration.
 */
using System.Configuration;

namespace Students.Properties
{
    /// <summary>
    /// 程序设置：最后一次登录的用户与凭证（用户范围，可保存），账号服务器的连接参数（应用范围）
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the single shared instance so that its indexer can be used from more
        /// than one thread.
        /// </summary>
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        [UserScopedSetting, DefaultSettingValue("")]
        public string Username { get => (string)this[nameof(Username)]; set => this[nameof(Username)] = value; }

        [UserScopedSetting, DefaultSettingValue("")]
        public string LastKnownUser { get => (string)this[nameof(LastKnownUser)]; set => this[nameof(LastKnownUser)] = value; }

        [UserScopedSetting, DefaultSettingValue("")]
        public string LastKnownUserPass { get => (string)this[nameof(LastKnownUserPass)]; set => this[nameof(LastKnownUserPass)] = value; }

        [UserScopedSetting, DefaultSettingValue("2000-01-01")]
        public DateTime LastKnownUserTime { get => (DateTime)this[nameof(LastKnownUserTime)]; set => this[nameof(LastKnownUserTime)] = value; }

        [UserScopedSetting, DefaultSettingValue("2000-01-01")]
        public DateTime OfflineTime { get => (DateTime)this[nameof(OfflineTime)]; set => this[nameof(OfflineTime)] = value; }

        [ApplicationScopedSetting, DefaultSettingValue("")]
        public string uid => (string)this[nameof(uid)];

        [ApplicationScopedSetting, DefaultSettingValue("")]
        public string pwd => (string)this[nameof(pwd)];

        [ApplicationScopedSetting, DefaultSettingValue("")]
        public string Database => (string)this[nameof(Database)];
    }
}
