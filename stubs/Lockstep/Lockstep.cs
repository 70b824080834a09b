// Stand-in for the Lockstep framework: fixed-point arithmetic on longs (16 fraction bits) and the simulation frame rate.
namespace Lockstep
{
    public static class LuaMath
    {
        const int Shift = 16;

        public static long Mul(long a, long b) { return (a * b) >> Shift; }

        public static long Div(long a, long b) { return (a << Shift) / b; }
    }

    public class LockstepManager
    {
        /// <summary>
        /// Simulation frames in one second.
        /// </summary>
        public const int FrameRate = 20;
    }
}
