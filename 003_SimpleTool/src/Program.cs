namespace Simple_Tool
{
    static class Program
    {
        public static T[] SubArray<T>(T[] data, int index, int length)
        {
            return MemViewer.Extensions.SubArray(data, index, length);
        }
    }
}
