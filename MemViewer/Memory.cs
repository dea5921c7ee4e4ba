/*
 * Holds a fixed layout table for the record types: each nested class pairs an Adres and a Zakres
 * value with a file name and the size of one record. The fields are public static and not
 * readonly, so any code can change them at run time.
 */
using System;


namespace MemViewer
{
    internal static class Memory
    {
        /// <summary>
        /// Has one entry for each nested class except Id, which carries only a file name.
        /// </summary>
        public enum Types
        {
            DailyRecords,
            EventRecords,
            ExtensionRecords,
            JournalEntries,
            KeyExtensions
        }

        public static class Id
        {
            public static string Filename = "printerId.bin";
        }

        public static class Daily
        {
            public static uint Adres = 0x800000;
            public static uint Zakres = 0x400000;
            public static string Filename = "daily.bin";
            public static int recordSize = 1024;
        }

        public static class Event
        {
            public static uint Adres = 0x200000;
            /// <summary>
            /// 0x1F4000 divides by 64 into exactly 32000 records, and Adres plus Zakres, 0x3F4000,
            /// stays below Extension's Adres.
            /// </summary>
            public static uint Zakres = 0x001F4000;
            public static string Filename = "events.bin";
            public static int recordSize = 64;
        }

        public static class Extension
        {
            public static uint Adres = 0x400000;
            public static uint Zakres = 0x000FA000;
            public static string Filename = "extensions.bin";
            public static int recordSize = 1024;
        }

        public static class Journal
        {
            public static uint Adres = 0x1000000;
            /// <summary>
            /// 0x0F000000 divided by 32 gives 7864320 records, far more than any other type.
            /// </summary>
            public static uint Zakres = 0x0F000000;
            public static string Filename = "ejEntry.bin";
            public static int recordSize = 32;
        }

        public static class KeyExtension
        {
            public static uint Adres = 0x500000;
            public static uint Zakres = 0x00020000;
            public static string Filename = "keyData.bin";
            public static int recordSize = 1024;
        }
    }
}
