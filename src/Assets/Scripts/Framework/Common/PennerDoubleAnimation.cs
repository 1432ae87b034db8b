/// <summary>
/// Linear interpolation: start b plus change c times t over d.
/// </summary>
public class PennerDoubleAnimation
{
    public static double Linear(double t, double b, double c, double d)
    {
        return c * t / d + b;
    }
}
