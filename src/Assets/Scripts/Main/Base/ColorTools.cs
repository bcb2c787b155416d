/*
 * Wraps a message in a rich text color tag with one fixed hex color, so "hi" becomes
 * <color=#F08A5D>hi</color>.
 */
namespace HotILRuntime
{
    public enum ColorType
    {
        /// <summary>
        /// 霞秋色
        /// </summary>
        XiaQiu,
    }

    /// <summary>
    /// 富文本颜色
    /// </summary>
    public static class ColorTools
    {
        public static string GetColorMsg(string msg, ColorType type)
        {
            string color = "#F08A5D";
            return "<color=" + color + ">" + msg + "</color>";
        }
    }
}
