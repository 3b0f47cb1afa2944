/*
 * Sets process-wide WinForms rendering options that apply to every form created afterwards.
 */
namespace Students
{
    /// <summary>
    /// 应用程序配置（net48 没有 WinForms 的源生成器，故手写）
    /// </summary>
    internal static class ApplicationConfiguration
    {
        public static void Initialize()
        {
            Application.EnableVisualStyles();
            // False selects GDI text rendering; the call throws once any window has been created.
            Application.SetCompatibleTextRenderingDefault(false);
        }
    }
}
