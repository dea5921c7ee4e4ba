/*
 * Describes the fixed binary layouts of daily records, event records, extension blocks and journal
 * entries as packed structs, and converts between those structs and raw byte arrays. Serialize and
 * Deserialize move a struct through a temporary unmanaged buffer of exactly Marshal.SizeOf(T)
 * bytes. Event and extension records carry a typed payload in their aData field. The getEvent and
 * getExtension helpers compare the record's iType byte with one enum code and deserialize aData
 * into that type's payload struct only on a match. Every payload struct is padded to the exact
 * length of the aData array it is read from.
 */
using System;
using System.Runtime.InteropServices;

using System.Windows.Forms;

namespace MemViewer
{
	public class FMStructs
	{
        /// <summary>
        /// Number of rate slots, used as SizeConst for every per-rate array here. Changing it
        /// resizes NFMDailyRecord and EVT_VatChange, so EVT_VatChange's padding must change too to
        /// keep its 7 × 4 + 22 = 50 byte total.
        /// </summary>
        public const int FM_NUMBER_VAT_RATES = 7;

        /// <summary>
        /// Returns the marshaled image of the struct in a new array whose length is
        /// Marshal.SizeOf(T), for example 64 for NFMEventRecord. The finally block releases the
        /// unmanaged buffer even when marshaling throws.
        /// </summary>
        public static byte[] Serialize<T>(T s) where T : struct
        {
            int size = Marshal.SizeOf(typeof(T));
            byte[] array = new byte[size];
            IntPtr ptr = Marshal.AllocHGlobal(size);
            try
            {
                Marshal.StructureToPtr(s, ptr, true);
                Marshal.Copy(ptr, array, 0, size);
            }
            finally
            {
                Marshal.FreeHGlobal(ptr);
            }
            return array;
        }

        /// <summary>
        /// Reads the first Marshal.SizeOf(T) bytes of array into a new T. Extra trailing bytes are
        /// ignored, and a shorter array makes Marshal.Copy throw. Callers here pass aData arrays
        /// whose length equals the payload size: 50 bytes for events and 1008 for extensions.
        /// </summary>
        public static T Deserialize<T>(byte[] array) where T : struct
        {
            int size = Marshal.SizeOf(typeof(T));
            IntPtr ptr = Marshal.AllocHGlobal(size);
            Marshal.Copy(array, 0, ptr, size);
            // The input is first copied to unmanaged memory, so the returned struct, including its
            // ByValArray fields, shares no storage with the caller's byte array.
            T s = (T)Marshal.PtrToStructure(ptr, typeof(T));
            Marshal.FreeHGlobal(ptr);
            return s;
        }

        /// <summary>
        /// Packed 772-byte record. Bytes 0–255 and 256–511 each end with a CRC32 field, padding, a
        /// 32-byte ECC field and one alignment byte, and the last 260 bytes hold aSign and
        /// iPage3CRC32. Pack = 1 makes every offset the plain sum of the preceding field sizes; for
        /// example, iFeatures sits at offset 4.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
        public struct NFMDailyRecord
        {
            public byte iType;
            public byte iReserved;
            public UInt16 iNumber;
            public UInt32 iFeatures;
            public UInt32 iDateFirst;
            public UInt32 iDateLast;
            public UInt32 iDateEntry;
            public UInt32 iDatePrint;
            /// <summary>
            /// Private padding is still marshaled. It must keep its size so that later fields land
            /// at the right offsets, even though callers cannot read it.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            byte[] aPadding0;
            /// <summary>
            /// Starts at offset 32, right after the 8 padding bytes.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
            public byte[] aSign128;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public byte[] aCurrency;
            public UInt32 iDBChanges;
            public UInt32 iNFDocs;
            public UInt32 iLTPrintouts;
            public UInt16 iLTEvtErrors;
            public UInt16 iLTEvtL;
            public UInt16 iLTEvtO;
            public UInt16 iEvtErrors;
            public UInt16 iEvtL;
            public UInt16 iEvtO;
            public UInt16 pAssociatedVAT;
            /// <summary>
            /// Sits at offset 190. aPadding1 (29), aPage1ECC (32) and iAlign1 (1) then fill the
            /// first block: 194 + 29 + 32 + 1 = 256.
            /// </summary>
            public UInt32 iPage1CRC32;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 29)]
            byte[] aPadding1;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public byte[] aPage1ECC;
            public byte iAlign1;
            /// <summary>
            /// The second block starts at offset 256. Each of the four groups of seven UInt32
            /// values is followed by one more UInt32, so they take 4 × (7 × 4 + 4) = 128 bytes.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = FM_NUMBER_VAT_RATES)]
            public UInt32[] iNetR100;
            public UInt32 iFreeR100;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = FM_NUMBER_VAT_RATES)]
            public UInt32[] iNetI100;
            public UInt32 iFreeI100;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = FM_NUMBER_VAT_RATES)]
            public UInt32[] iTaxR100;
            public UInt32 iTaxSumR100;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = FM_NUMBER_VAT_RATES)]
            public UInt32[] iTaxI100;
            public UInt32 iTaxSumI100;
            public UInt16 iCountR;
            public UInt16 iCountI;
            public UInt16 iCanCountR;
            public UInt16 iCanCountI;
            /// <summary>
            /// The four UInt16 counters end at offset 392, so these five UInt64 fields occupy
            /// offsets 392–431.
            /// </summary>
            public UInt64 iGrossFree100;
            public UInt64 iGrossSumR100;
            public UInt64 iGrossSumI100;
            public UInt64 iCanGrossR100;
            public UInt64 iCanGrossI100;
            /// <summary>
            /// At offset 432. The 43 padding bytes, the 32-byte aPage2ECC and iAlign2 complete the
            /// second block at offset 512.
            /// </summary>
            public UInt32 iPage2CRC32;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 43)]
            byte[] aPadding2;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public byte[] aPage2ECC;
            public byte iAlign2;
            /// <summary>
            /// Starts at offset 512, so iPage3CRC32 occupies the final bytes 768–771.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
            public byte[] aSign;
            public UInt32 iPage3CRC32;
        }

        /// <summary>
        /// Groups the event type codes, the 64-byte NFMEventRecord container and one 50-byte
        /// payload struct per decodable event type.
        /// </summary>
        public class Events
        {
            /// <summary>
            /// Values are explicit, so each member keeps its number even if the members are
            /// reordered.
            /// </summary>
            public enum InitMode
            {
                EInitMode_Fiscal = 0,
                EInitMode_Technological = 1,
                EInitMode_InternalTests = 2,
                EInitMode_Certification = 3
            }

            /// <summary>
            /// Values are implicit and count up from EVT__None = 0, so each member's position is
            /// its raw iType code: EVT_VatChange is 7, EVT_DateChange 8 and EVT_Initialization 12.
            /// Inserting or reordering members changes which records the getEvent helpers accept.
            /// </summary>
            public enum NFM_EventType
            {
                EVT__None = 0,
                ERR_RamClear,
                ERR_ProtecData,
                ERR_PowerBreak,
                ERR_SalesLock,
                ERR_PrgUpdate,
                ERR_Continuum,
                EVT_VatChange,
                EVT_DateChange,
                EVT_PLNChange,
                EVT_PLNDelayedChange,
                EVT_RepoConfig,
                EVT_Initialization,
                EVT_Serialization,
                EVT_Fiscalization,
                EVT_FiscalConfirm,
                EVT_EndOfLife,
                EVT_PrgUpdate,
                EVT_ServModeOn,
                EVT_ServModeOff,
                EVT_ProtecChange,
                EVT_Survey,
                EVT_DatabaseClean,
                EVT_UpdateSource,
                EVT_KeyChange,
                EVT_KeySent,
                EVT_HeadName,
                EVT_HeadStreet,
                EVT_SecretKey,
                EVT_FmPrgUpdate,
                EVT__Last,
            }

            /// <summary>
            /// Each helper returns the payload only when the record's iType equals the helper's
            /// enum code. Otherwise it returns a default struct with zero numbers and null arrays,
            /// so callers must check iType, or test for null arrays, before reading fields.
            /// </summary>
            public class getEvent
            {
                public static EVT_VatChange VatChange(NFMEventRecord Event)
                {
                    EVT_VatChange EVT = new EVT_VatChange();

                    // The byte iType widens to int for the comparison, so a record with iType 7
                    // matches here.
                    if (Event.iType == (int)NFM_EventType.EVT_VatChange)
                    {
                        EVT = Deserialize<EVT_VatChange>(Event.aData);
                    }

                    return EVT;
                }

                public static EVT_Serialization Serialization(NFMEventRecord Event)
                {
                    EVT_Serialization EVT = new EVT_Serialization();

                    if (Event.iType == (int)NFM_EventType.EVT_Serialization)
                    {
                        EVT = Deserialize<EVT_Serialization>(Event.aData);
                    }

                    return EVT;
                }

                /// <summary>
                /// A record with iType 8 yields bSummerTime from aData[0], iNewDate from bytes 2–5
                /// and iOldDate from bytes 6–9. Any other type yields all zeros.
                /// </summary>
                public static EVT_DateChange DateChange(NFMEventRecord Event)
                {
                    EVT_DateChange EVT = new EVT_DateChange();

                    if (Event.iType == (int)NFM_EventType.EVT_DateChange)
                    {
                        EVT = Deserialize<EVT_DateChange>(Event.aData);
                    }

                    return EVT;
                }

                public static EVT_EndOfLife EndOfLife(NFMEventRecord Event)
                {
                    EVT_EndOfLife EVT = new EVT_EndOfLife();

                    if (Event.iType == (int)NFM_EventType.EVT_EndOfLife)
                    {
                        EVT = Deserialize<EVT_EndOfLife>(Event.aData);
                    }

                    return EVT;
                }

                public static EVT_PLNChange PLNChange(NFMEventRecord Event)
                {
                    EVT_PLNChange EVT = new EVT_PLNChange();

                    if (Event.iType == (int)NFM_EventType.EVT_PLNChange)
                    {
                        EVT = Deserialize<EVT_PLNChange>(Event.aData);
                    }

                    return EVT;
                }

                /// <summary>
                /// sEuro takes aData bytes 0–5 and iSwitchDate bytes 6–9. The remaining 40 bytes
                /// are padding.
                /// </summary>
                public static EVT_PLNDelayedChange PLNDelayedChange(NFMEventRecord Event)
                {
                    EVT_PLNDelayedChange EVT = new EVT_PLNDelayedChange();

                    if (Event.iType == (int)NFM_EventType.EVT_PLNDelayedChange)
                    {
                        EVT = Deserialize<EVT_PLNDelayedChange>(Event.aData);
                    }

                    return EVT;
                }

                /// <summary>
                /// aSHA256 is read from aData[0..31] and szVer from aData[32..43]. The last 6 bytes
                /// are padding.
                /// </summary>
                public static EVT_PrgUpdate PrgUpdate(NFMEventRecord Event)
                {
                    EVT_PrgUpdate EVT = new EVT_PrgUpdate();

                    if (Event.iType == (int)NFM_EventType.EVT_PrgUpdate)
                    {
                        EVT = Deserialize<EVT_PrgUpdate>(Event.aData);
                    }

                    return EVT;
                }

                public static EVT_Fiscalization Fiscalization(NFMEventRecord Event)
                {
                    EVT_Fiscalization EVT = new EVT_Fiscalization();

                    if (Event.iType == (int)NFM_EventType.EVT_Fiscalization)
                    {
                        EVT = Deserialize<EVT_Fiscalization>(Event.aData);
                    }

                    return EVT;
                }

                /// <summary>
                /// iInitMode is aData[0], szFactoryNr bytes 1–30, szMemInternalNr bytes 31–37 and
                /// szMAC bytes 38–49.
                /// </summary>
                public static EVT_Initialization Initialization(NFMEventRecord Event)
                {
                    EVT_Initialization EVT = new EVT_Initialization();

                    if (Event.iType == (int)NFM_EventType.EVT_Initialization)
                    {
                        EVT = Deserialize<EVT_Initialization>(Event.aData);
                    }

                    return EVT;
                }

                public static EVT_RepoConfig RepoConfig(NFMEventRecord Event)
                {
                    EVT_RepoConfig EVT = new EVT_RepoConfig();

                    if (Event.iType == (int)NFM_EventType.EVT_RepoConfig)
                    {
                        EVT = Deserialize<EVT_RepoConfig>(Event.aData);
                    }

                    return EVT;
                }

                public static EVT_HeadName HeadName(NFMEventRecord Event)
                {
                    EVT_HeadName EVT = new EVT_HeadName();

                    if (Event.iType == (int)NFM_EventType.EVT_HeadName)
                    {
                        EVT = Deserialize<EVT_HeadName>(Event.aData);
                    }

                    return EVT;
                }

                public static EVT_HeadStreet HeadStreet(NFMEventRecord Event)
                {
                    EVT_HeadStreet EVT = new EVT_HeadStreet();

                    if (Event.iType == (int)NFM_EventType.EVT_HeadStreet)
                    {
                        EVT = Deserialize<EVT_HeadStreet>(Event.aData);
                    }

                    return EVT;
                }

                public static EVT_UpdateSource UpdateSource(NFMEventRecord Event)
                {
                    EVT_UpdateSource EVT = new EVT_UpdateSource();

                    if (Event.iType == (int)NFM_EventType.EVT_UpdateSource)
                    {
                        EVT = Deserialize<EVT_UpdateSource>(Event.aData);
                    }

                    return EVT;
                }

                public static EVT_KeyChange KeyChange(NFMEventRecord Event)
                {
                    EVT_KeyChange EVT = new EVT_KeyChange();

                    if (Event.iType == (int)NFM_EventType.EVT_KeyChange)
                    {
                        EVT = Deserialize<EVT_KeyChange>(Event.aData);
                    }

                    return EVT;
                }
            }

            /// <summary>
            /// Four bytes per rate, so the seven-entry aVat array in EVT_VatChange takes 28 bytes.
            /// </summary>
            [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
            public struct TFM_VatRatePacked
            {
                public UInt16 iRate;
                public UInt16 iFeatures;
            }

            /// <summary>
            /// Six bytes: a 4-byte szCurrency, then iRounding at offset 4.
            /// </summary>
            [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
            public struct TFM_EuroPacked
            {
                [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
                public byte[] szCurrency;
                public UInt16 iRounding;
            }

            /// <summary>
            /// 64 bytes in total: a 10-byte header (1 + 1 + 2 + 4 + 2), the 50-byte aData payload
            /// at offset 10 and iECC at offset 60. How aData is read depends on iType, through
            /// getEvent.
            /// </summary>
            [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
            public struct NFMEventRecord
            {
                public byte iType;
                public byte iFeatures;
                public UInt16 iNumber;
                public UInt32 iDate;
                public UInt16 iFiscalDay;
                [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
                public byte[] aData;
                public UInt32 iECC;
            }

            /// <summary>
            /// Seven packed rates (28 bytes) plus 22 padding bytes give exactly the 50 bytes of
            /// aData.
            /// </summary>
            [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
            public struct EVT_VatChange
            {
                [MarshalAs(UnmanagedType.ByValArray, SizeConst = FM_NUMBER_VAT_RATES)]
                public TFM_VatRatePacked[] aVat;
                [MarshalAs(UnmanagedType.ByValArray, SizeConst = 22)]
                byte[] aPadding;
            }

            /// <summary>
            /// aPad0 keeps iNewDate at offset 2. The sizes add up as 1 + 1 + 4 + 4 + 40 = 50.
            /// </summary>
            [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
            public struct EVT_DateChange
            {
                public byte bSummerTime;
                [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
                byte[] aPad0;
                public UInt32 iNewDate;
                public UInt32 iOldDate;
                [MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
                byte[] aPadding;
            }

            /// <summary>
            /// One flag byte and 49 padding bytes, 50 in total.
            /// </summary>
            [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
            public struct EVT_EndOfLife
            {
                public byte bByUser;
                [MarshalAs(UnmanagedType.ByValArray, SizeConst = 49)]
                byte[] aPadding;
            }

            /// <summary>
            /// A 13-byte szUniqueNr plus 37 padding bytes. The field stays as raw bytes, so text
            /// decoding and terminator handling are left to the caller.
            /// </summary>
            [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
            public struct EVT_Serialization
            {
                [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
                public byte[] szUniqueNr;
                [MarshalAs(UnmanagedType.ByValArray, SizeConst = 37)]
                byte[] aPadding;
            }

            /// <summary>
            /// EVT_Fiscalization, EVT_HeadName, EVT_HeadStreet, EVT_KeyChange, EVT_RepoConfig and
            /// EVT_UpdateSource share this layout: a UInt16 at offset 0 and 48 padding bytes.
            /// Deserializing with any of them gives the same value, so only the iType check tells
            /// them apart.
            /// </summary>
            [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
            public struct EVT_Fiscalization
            {
                public UInt16 iExtensionIdx;
                [MarshalAs(UnmanagedType.ByValArray, SizeConst = 48)]
                byte[] aPadding;
            }

            [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
            public struct EVT_HeadName
            {
                public UInt16 iExtensionIdx;
                [MarshalAs(UnmanagedType.ByValArray, SizeConst = 48)]
                byte[] aPadding;
            }

            [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
            public struct EVT_HeadStreet
            {
                public UInt16 iExtensionIdx;
                [MarshalAs(UnmanagedType.ByValArray, SizeConst = 48)]
                byte[] aPadding;
            }

            /// <summary>
            /// The only event payload without a padding field. Its fields sum to exactly 50 bytes,
            /// so any size change breaks the match with aData.
            /// </summary>
            [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
            public struct EVT_Initialization
            {
                public byte iInitMode;
                [MarshalAs(UnmanagedType.ByValArray, SizeConst = 30)]
                public byte[] szFactoryNr;
                [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
                public byte[] szMemInternalNr;
                [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
                public byte[] szMAC;
            }

            [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
            public struct EVT_KeyChange
            {
                public UInt16 iExtensionIdx;
                [MarshalAs(UnmanagedType.ByValArray, SizeConst = 48)]
                byte[] aPadding;
            }

            /// <summary>
            /// sEuro is 6 bytes and 44 padding bytes follow, so its first 6 bytes match the start
            /// of EVT_PLNDelayedChange.
            /// </summary>
            [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
            public struct EVT_PLNChange
            {
                public TFM_EuroPacked sEuro;
                [MarshalAs(UnmanagedType.ByValArray, SizeConst = 44)]
                byte[] aPadding;
            }

            [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
            public struct EVT_PLNDelayedChange
            {
                public TFM_EuroPacked sEuro;
                public UInt32 iSwitchDate;
                [MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
                byte[] aPadding;
            }

            [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
            public struct EVT_PrgUpdate
            {
                [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
                public byte[] aSHA256;
                [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
                public byte[] szVer;
                [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
                byte[] aPadding;
            }

            [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
            public struct EVT_RepoConfig
            {
                public UInt16 iExtensionIdx;
                [MarshalAs(UnmanagedType.ByValArray, SizeConst = 48)]
                byte[] aPadding;
            }

            [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
            public struct EVT_UpdateSource
            {
                public UInt16 iExtensionIdx;
                [MarshalAs(UnmanagedType.ByValArray, SizeConst = 48)]
                byte[] aPadding;
            }
        }

        /// <summary>
        /// Groups the extension type codes, the two 1024-byte container layouts and one 1008-byte
        /// payload struct per decodable extension type. Inside FMStructs this nested name hides the
        /// top-level MemViewer.Extensions class, so code here must qualify that class fully.
        /// </summary>
        public class Extensions
        {
            /// <summary>
            /// Implicit codes: EXT_FiscalData is 1, EXT_HeaderName 2, EXT_HeaderStreet 3,
            /// EXT_RepoConfig 4 and EXT_UpdateSource 5. getExtension compares iType against these
            /// numbers.
            /// </summary>
            public enum NFM_ExtensionTypes
            {
                EXT__None = 0,
                EXT_FiscalData,
                EXT_HeaderName,
                EXT_HeaderStreet,
                EXT_RepoConfig,
                EXT_UpdateSource,
                EXT__Last
            };

            /// <summary>
            /// Implicit codes: EKEY_PublicKey is 1, EKEY_SecretKey 2 and EKEY__Last 3.
            /// </summary>
            public enum NFM_KeyTypes
            {
                EKEY__None = 0,
                EKEY_PublicKey,
                EKEY_SecretKey,
                EKEY__Last
            };

            /// <summary>
            /// Follows the same pattern as getEvent. A mismatch on iType returns a default payload
            /// whose arrays are null, and a match deserializes the whole 1008-byte aData.
            /// </summary>
            public class getExtension
            {
                public static EXT_HeaderName HeaderName(NFMExtension Extension)
                {
                    EXT_HeaderName EXT = new EXT_HeaderName();

                    if (Extension.iType == (int)NFM_ExtensionTypes.EXT_HeaderName)
                    {
                        EXT = Deserialize<EXT_HeaderName>(Extension.aData);
                    }
                    return EXT;
                }

                public static EXT_HeaderStreet HeaderStreet(NFMExtension Extension)
                {
                    EXT_HeaderStreet EXT = new EXT_HeaderStreet();

                    if (Extension.iType == (int)NFM_ExtensionTypes.EXT_HeaderStreet)
                    {
                        EXT = Deserialize<EXT_HeaderStreet>(Extension.aData);
                    }
                    return EXT;
                }

                public static EXT_FiscalData FiscalData(NFMExtension Extension)
                {
                    EXT_FiscalData EXT = new EXT_FiscalData();

                    if (Extension.iType == (int)NFM_ExtensionTypes.EXT_FiscalData)
                    {
                        EXT = Deserialize<EXT_FiscalData>(Extension.aData);
                    }
                    return EXT;
                }

                public static EXT_RepoConfig RepoConfig(NFMExtension Extension)
                {
                    EXT_RepoConfig EXT = new EXT_RepoConfig();

                    if (Extension.iType == (int)NFM_ExtensionTypes.EXT_RepoConfig)
                    {
                        EXT = Deserialize<EXT_RepoConfig>(Extension.aData);
                    }
                    return EXT;
                }

                public static EXT_UpdateSource UpdateSource(NFMExtension Extension)
                {
                    EXT_UpdateSource EXT = new EXT_UpdateSource();

                    if (Extension.iType == (int)NFM_ExtensionTypes.EXT_UpdateSource)
                    {
                        EXT = Deserialize<EXT_UpdateSource>(Extension.aData);
                    }
                    return EXT;
                }
            }

            /// <summary>
            /// 1024 bytes: a 12-byte header (1 + 1 + 2 + 4 + 2 + 2), 1008 bytes of aData from
            /// offset 12, and iCRC32 at offset 1020.
            /// </summary>
            [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
            public struct NFMExtension
            {
                public byte iType;
                public byte iFeatures;
                public UInt16 iNumber;
                public UInt32 iDate;
                public UInt16 iFiscalDay;
                public UInt16 iLinkedFromEvt;
                [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1008)]
                public byte[] aData;
                public UInt32 iCRC32;
            }

            /// <summary>
            /// Same 12-byte header and 1024-byte total as NFMExtension, but the 1008 payload bytes
            /// are split into iKeySize (offsets 12–15) and a 1004-byte aKey. The same raw block can
            /// therefore be read with either struct.
            /// </summary>
            [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
            public struct NFMSpecialKeyExtension
            {
                public byte iType;
                public byte iFeatures;
                public UInt16 iNumber;
                public UInt32 iDate;
                public UInt16 iFiscalDay;
                public UInt16 iLinkedFromEvt;
                public UInt32 iKeySize;
                [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1004)]
                public byte[] aKey;
                public UInt32 iCRC32;
            }

            /// <summary>
            /// 257 + 10 + 10 + 731 = 1008 bytes, the full length of aData.
            /// </summary>
            [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
            public struct EXT_HeaderName
            {
                [MarshalAs(UnmanagedType.ByValArray, SizeConst = 257)]
                public byte[] aName;
                [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
                public byte[] aAttribs;
                [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
                public byte[] aJustify;
                [MarshalAs(UnmanagedType.ByValArray, SizeConst = 731)]
                byte[] aPadding;
            }

            /// <summary>
            /// Three 71-byte and three 16-byte fields (261 bytes) plus 747 padding bytes make 1008.
            /// </summary>
            [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
            public struct EXT_HeaderStreet
            {
                [MarshalAs(UnmanagedType.ByValArray, SizeConst = 71)]
                public byte[] szLocality;
                [MarshalAs(UnmanagedType.ByValArray, SizeConst = 71)]
                public byte[] szPost;
                [MarshalAs(UnmanagedType.ByValArray, SizeConst = 71)]
                public byte[] szStreet;
                [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
                public byte[] szZipCode;
                [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
                public byte[] szHouse;
                [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
                public byte[] szUnit;
                [MarshalAs(UnmanagedType.ByValArray, SizeConst = 747)]
                byte[] aPadding;
            }

            /// <summary>
            /// The named fields add up to 453 bytes and aPadding supplies the other 555. Any
            /// SizeConst change needs the padding adjusted by the same amount, because Deserialize
            /// reads Marshal.SizeOf(T) bytes and throws if aData is shorter.
            /// </summary>
            [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
            public struct EXT_FiscalData
            {
                [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
                public byte[] szNip;
                [MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)]
                public byte[] szEvidNr;
                /// <summary>
                /// Single bytes at offsets 31 and 32, between szEvidNr (bytes 16–30) and
                /// szTaxOffice.
                /// </summary>
                public byte iOwnershipType;
                public byte iUsageType;
                [MarshalAs(UnmanagedType.ByValArray, SizeConst = 11)]
                public byte[] szTaxOffice;
                [MarshalAs(UnmanagedType.ByValArray, SizeConst = 31)]
                public byte[] szServicemanId;
                [MarshalAs(UnmanagedType.ByValArray, SizeConst = 41)]
                public byte[] szServicemanName;
                [MarshalAs(UnmanagedType.ByValArray, SizeConst = 241)]
                public byte[] szServiceData;
                [MarshalAs(UnmanagedType.ByValArray, SizeConst = 11)]
                public byte[] szPosId;
                [MarshalAs(UnmanagedType.ByValArray, SizeConst = 41)]
                public byte[] szCashierId;
                [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
                public byte[] szCurrency;
                [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
                public byte[] szPPKName;
                [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
                public byte[] szProductName;
                [MarshalAs(UnmanagedType.ByValArray, SizeConst = 555)]
                byte[] aPadding;
            }

            /// <summary>
            /// Three 201-byte fields (603 bytes) plus 405 padding bytes make 1008.
            /// </summary>
            [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
            public struct EXT_RepoConfig
            {
                [MarshalAs(UnmanagedType.ByValArray, SizeConst = 201)]
                public byte[] szCPD;
                [MarshalAs(UnmanagedType.ByValArray, SizeConst = 201)]
                public byte[] szWebApi;
                [MarshalAs(UnmanagedType.ByValArray, SizeConst = 201)]
                public byte[] szEventHub;
                [MarshalAs(UnmanagedType.ByValArray, SizeConst = 405)]
                byte[] aPadding;
            }

            /// <summary>
            /// 201 + 807 = 1008 bytes.
            /// </summary>
            [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
            public struct EXT_UpdateSource
            {
                [MarshalAs(UnmanagedType.ByValArray, SizeConst = 201)]
                public byte[] szAddress;
                [MarshalAs(UnmanagedType.ByValArray, SizeConst = 807)]
                byte[] aPadding;
            }
        }

        /// <summary>
        /// Holds the journal entry codes and the 32-byte NFMJournal record.
        /// </summary>
        public class Journal
        {
            /// <summary>
            /// Implicit codes run from EJE_Receipt = 1 to EJE_Close = 6, and EJE__Last = 7 sits one
            /// past the final type.
            /// </summary>
            public enum NFM_JournalTypes
            {
                EJE__None = 0,
                EJE_Receipt,
                EJE_Invoice,
                EJE_CanceledReceipt,
                EJE_CanceledInvoice,
                EJE_Open,
                EJE_Close,
                EJE__Last
            }

            /// <summary>
            /// 1 + 1 + 2 + 4 + 20 + 4 = 32 bytes. It has no typed payload, so its fields are read
            /// directly after Deserialize.
            /// </summary>
            [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
            public struct NFMJournal
            {
                public byte iType;
                public byte iFeatures;
                public UInt16 iNumber;
                public UInt32 iDate;
                [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
                public byte[] aSign;
                public UInt32 iValue100;
            }
        }

        public class Supporting
        {
            /// <summary>
            /// Has no StructLayout or MarshalAs attributes, so its arrays have no fixed length and
            /// it is not a byte-exact image like NFMDailyRecord. It repeats many daily-record
            /// fields but widens the per-rate values to UInt64, turns iFreeR100 and iFreeI100 into
            /// arrays, and adds pAssociatedRAM0 and pAssociatedRAM9.
            /// </summary>
            public struct Summary
            {
                public byte iType;
                public byte iReserved;
                public UInt16 iNumber;
                public UInt32 iFeatures;
                public UInt32 iDateFirst;
                public UInt32 iDateLast;
                public UInt32 iDateEntry;
                public UInt32 iDatePrint;
                /// <summary>
                /// Unlike aSign128 and aSign in NFMDailyRecord, these arrays carry no length
                /// constraint.
                /// </summary>
                public byte[] aSign;
                public byte[] aCurrency;
                public UInt32 iDBChanges;
                public UInt32 iNFDocs;
                public UInt32 iLTPrintouts;
                public UInt16 iLTEvtErrors;
                public UInt16 iLTEvtL;
                public UInt16 iLTEvtO;
                public UInt16 iEvtErrors;
                public UInt16 iEvtL;
                public UInt16 iEvtO;
                public UInt16 pAssociatedVAT;
                public UInt16 pAssociatedRAM0;
                public UInt16 pAssociatedRAM9;
                /// <summary>
                /// Array lengths are set by whatever code fills the struct. In a default Summary
                /// every array is null.
                /// </summary>
                public UInt64[] iNetR100;
                public UInt64[] iFreeR100;
                public UInt64[] iNetI100;
                public UInt64[] iFreeI100;
                public UInt64[] iTaxR100;
                public UInt64 iTaxSumR100;
                public UInt64[] iTaxI100;
                public UInt64 iTaxSumI100;
                public UInt16 iCountR;
                public UInt16 iCountI;
                public UInt16 iCanCountR;
                public UInt16 iCanCountI;
                public UInt64 iGrossFree100;
                public UInt64 iGrossSumR100;
                public UInt64 iGrossSumI100;
                public UInt64 iCanGrossR100;
                public UInt64 iCanGrossI100;
            }


        }
	}
}
