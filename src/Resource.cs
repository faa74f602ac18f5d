namespace SkyrimShout
{
    // the sound embedded in the dll
    public static class Resource
    {
        public static System.IO.Stream fus_roh_dah => typeof(Resource).Assembly.GetManifestResourceStream("fus_roh_dah");
    }
}
