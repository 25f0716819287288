using System.Collections.Generic;
using System.Globalization;

namespace WelviVio.Controls
{
    /// <summary>
    /// The product's texts by id: transaction names, messages, and the family and parameter names
    /// that the shipped family files use.
    /// </summary>
    public static class LanguageTwo
    {
        private static readonly Dictionary<int, string> Texts = new Dictionary<int, string>
        {
            { 3414, "风管连接" },
            { 5422, "请先选择连接方式！" },
            { 5448, "连接失败，请检查所选风管后重试！" },
            // SlantingCrossRoundAlignment
            { 3562, "主管与另一侧主管没有竖向对齐关系！" },
            { 3670, "主管与第一根支管没有竖向对齐关系！" },
            { 5368, "主管与第二根支管没有竖向对齐关系！" },
            { 4816, "四根风管没有共同的竖向对齐方式！" },
            { 4072, "无法获取风管的对齐方式！" },
            { 4098, "所选风管端部已连接其它构件，请断开后再操作！" },
            { 4138, "生成四通失败！" },
            { 4228, "主管与第一根支管不能是同一根风管！" },
            { 4270, "另一侧主管与第一根支管不能是同一根风管！" },
            { 4348, "两根主管必须平行！" },
            { 4600, "请选择四根风管！" },
            { 4628, "四根风管不能是同一根风管！" },
            { 4660, "主管与第二根支管不能是同一根风管！" },
            { 4702, "另一侧主管与第二根支管不能是同一根风管！" },
            { 5150, "两根主管不在同一直线上！" },
            { 5174, "第一根支管与主管的夹角须在90°～180°之间！" },
            { 5236, "第二根支管与主管的夹角须在90°～180°之间！" },
            { 5326, "两根支管不能是同一根风管！" },
            { 5298, "左侧支管角度" },
            { 5312, "右侧支管角度" },
            { 5408, "圆形异形四通" },
        };

        /// <summary>
        /// The text of the id; the id itself as text when there is none.
        /// </summary>
        public static string GetLanguage(int id)
        {
            string text;
            return Texts.TryGetValue(id, out text) ? text : id.ToString(CultureInfo.InvariantCulture);
        }
    }
}
