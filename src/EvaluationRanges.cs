// 齿廓与螺旋线计值范围 Lα、Lβ (mm), 由最后计算公差的齿轮给出
namespace Interop.Office.Core
{
    internal static class EvaluationRanges
    {
        internal static double Profile, Helix;
    }
}
