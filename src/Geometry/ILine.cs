/*
 * Declares a line contract that exposes only its number of dimensions.
 */
namespace TorteDex.Maths.Geometry
{
    public interface ILine
    {
        int Dimensions { get; }
    }
}
