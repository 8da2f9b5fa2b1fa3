/*
 * Returns entries 7117 through 7223 of StringTable, with one static accessor per entry. Each
 * accessor first reads Cache at its own index and calls DecodeAndCache with that index, an offset
 * and a length only when the entry is null. The 107 accessors share the Cache state and the
 * DecodeAndCache method with the rest of the partial class. Their offset and length pairs form one
 * unbroken run: each offset is the previous offset plus the previous length, from 417000 up to
 * 419934, so no two slices overlap and none leaves a gap.
 */
using App.Erp.Sync;

namespace App.Resources2
{
    internal partial class StringTable
    {
        /// <summary>
        /// The number 7117 appears three times, as the method suffix, the Cache index and the first
        /// DecodeAndCache argument. All three must agree, or the null check and the decode would
        /// refer to different entries. This first slice starts at 417000 and is 52 long, so the
        /// next entry must start at 417000 + 52 = 417052.
        /// </summary>
        public static string LoadString7117() => Cache[7117] ?? DecodeAndCache(7117, 417000, 52);
        /// <summary>
        /// A non-null Cache[7118] is returned as it is, without a decode. Whenever the entry is
        /// null the call goes to DecodeAndCache, so how often decoding runs depends on what that
        /// method leaves in Cache.
        /// </summary>
        public static string LoadString7118() => Cache[7118] ?? DecodeAndCache(7118, 417052, 10);
        public static string LoadString7119() => Cache[7119] ?? DecodeAndCache(7119, 417062, 27);
        public static string LoadString7120() => Cache[7120] ?? DecodeAndCache(7120, 417089, 21);
        public static string LoadString7121() => Cache[7121] ?? DecodeAndCache(7121, 417110, 42);
        public static string LoadString7122() => Cache[7122] ?? DecodeAndCache(7122, 417152, 29);
        public static string LoadString7123() => Cache[7123] ?? DecodeAndCache(7123, 417181, 28);
        /// <summary>
        /// At 136 this is one of the longer slices. It ends at 417209 + 136 = 417345, which is
        /// exactly where 7125 begins.
        /// </summary>
        public static string LoadString7124() => Cache[7124] ?? DecodeAndCache(7124, 417209, 136);
        /// <summary>
        /// This 4-long slice runs from 417345 up to 417349. Short lengths follow the same chaining
        /// rule as long ones.
        /// </summary>
        public static string LoadString7125() => Cache[7125] ?? DecodeAndCache(7125, 417345, 4);
        public static string LoadString7126() => Cache[7126] ?? DecodeAndCache(7126, 417349, 32);
        public static string LoadString7127() => Cache[7127] ?? DecodeAndCache(7127, 417381, 24);
        public static string LoadString7128() => Cache[7128] ?? DecodeAndCache(7128, 417405, 13);
        public static string LoadString7129() => Cache[7129] ?? DecodeAndCache(7129, 417418, 40);
        public static string LoadString7130() => Cache[7130] ?? DecodeAndCache(7130, 417458, 42);
        public static string LoadString7131() => Cache[7131] ?? DecodeAndCache(7131, 417500, 11);
        public static string LoadString7132() => Cache[7132] ?? DecodeAndCache(7132, 417511, 11);
        /// <summary>
        /// Changing a length here, for example from 40 to 41, would make this slice overlap the
        /// start of 7134 at 417562 unless every later offset also moved by one.
        /// </summary>
        public static string LoadString7133() => Cache[7133] ?? DecodeAndCache(7133, 417522, 40);
        public static string LoadString7134() => Cache[7134] ?? DecodeAndCache(7134, 417562, 25);
        public static string LoadString7135() => Cache[7135] ?? DecodeAndCache(7135, 417587, 29);
        public static string LoadString7136() => Cache[7136] ?? DecodeAndCache(7136, 417616, 16);
        public static string LoadString7137() => Cache[7137] ?? DecodeAndCache(7137, 417632, 54);
        public static string LoadString7138() => Cache[7138] ?? DecodeAndCache(7138, 417686, 43);
        public static string LoadString7139() => Cache[7139] ?? DecodeAndCache(7139, 417729, 53);
        public static string LoadString7140() => Cache[7140] ?? DecodeAndCache(7140, 417782, 43);
        public static string LoadString7141() => Cache[7141] ?? DecodeAndCache(7141, 417825, 34);
        public static string LoadString7142() => Cache[7142] ?? DecodeAndCache(7142, 417859, 18);
        public static string LoadString7143() => Cache[7143] ?? DecodeAndCache(7143, 417877, 33);
        public static string LoadString7144() => Cache[7144] ?? DecodeAndCache(7144, 417910, 17);
        public static string LoadString7145() => Cache[7145] ?? DecodeAndCache(7145, 417927, 30);
        public static string LoadString7146() => Cache[7146] ?? DecodeAndCache(7146, 417957, 15);
        public static string LoadString7147() => Cache[7147] ?? DecodeAndCache(7147, 417972, 31);
        public static string LoadString7148() => Cache[7148] ?? DecodeAndCache(7148, 418003, 16);
        public static string LoadString7149() => Cache[7149] ?? DecodeAndCache(7149, 418019, 22);
        /// <summary>
        /// Offset 418041 equals 418019 + 22 from 7149, and length 5 brings the next start to
        /// 418046.
        /// </summary>
        public static string LoadString7150() => Cache[7150] ?? DecodeAndCache(7150, 418041, 5);
        public static string LoadString7151() => Cache[7151] ?? DecodeAndCache(7151, 418046, 22);
        public static string LoadString7152() => Cache[7152] ?? DecodeAndCache(7152, 418068, 7);
        public static string LoadString7153() => Cache[7153] ?? DecodeAndCache(7153, 418075, 37);
        public static string LoadString7154() => Cache[7154] ?? DecodeAndCache(7154, 418112, 9);
        /// <summary>
        /// Length 4 from 418121 ends at 418125, the offset that 7156 uses.
        /// </summary>
        public static string LoadString7155() => Cache[7155] ?? DecodeAndCache(7155, 418121, 4);
        public static string LoadString7156() => Cache[7156] ?? DecodeAndCache(7156, 418125, 7);
        public static string LoadString7157() => Cache[7157] ?? DecodeAndCache(7157, 418132, 11);
        public static string LoadString7158() => Cache[7158] ?? DecodeAndCache(7158, 418143, 10);
        public static string LoadString7159() => Cache[7159] ?? DecodeAndCache(7159, 418153, 10);
        public static string LoadString7160() => Cache[7160] ?? DecodeAndCache(7160, 418163, 9);
        public static string LoadString7161() => Cache[7161] ?? DecodeAndCache(7161, 418172, 5);
        public static string LoadString7162() => Cache[7162] ?? DecodeAndCache(7162, 418177, 20);
        /// <summary>
        /// This slice is 61 long, from 418197 to 418258, and 7164 picks up at exactly 418258.
        /// </summary>
        public static string LoadString7163() => Cache[7163] ?? DecodeAndCache(7163, 418197, 61);
        public static string LoadString7164() => Cache[7164] ?? DecodeAndCache(7164, 418258, 3);
        public static string LoadString7165() => Cache[7165] ?? DecodeAndCache(7165, 418261, 49);
        public static string LoadString7166() => Cache[7166] ?? DecodeAndCache(7166, 418310, 22);
        public static string LoadString7167() => Cache[7167] ?? DecodeAndCache(7167, 418332, 39);
        public static string LoadString7168() => Cache[7168] ?? DecodeAndCache(7168, 418371, 25);
        public static string LoadString7169() => Cache[7169] ?? DecodeAndCache(7169, 418396, 17);
        public static string LoadString7170() => Cache[7170] ?? DecodeAndCache(7170, 418413, 35);
        /// <summary>
        /// The slice is 109 long: 418448 + 109 = 418557, which is the offset of 7172.
        /// </summary>
        public static string LoadString7171() => Cache[7171] ?? DecodeAndCache(7171, 418448, 109);
        public static string LoadString7172() => Cache[7172] ?? DecodeAndCache(7172, 418557, 31);
        /// <summary>
        /// This is the shortest slice in this run, at length 2, covering positions 418588 and
        /// 418589 only. 7174 starts at 418590.
        /// </summary>
        public static string LoadString7173() => Cache[7173] ?? DecodeAndCache(7173, 418588, 2);
        public static string LoadString7174() => Cache[7174] ?? DecodeAndCache(7174, 418590, 13);
        public static string LoadString7175() => Cache[7175] ?? DecodeAndCache(7175, 418603, 18);
        public static string LoadString7176() => Cache[7176] ?? DecodeAndCache(7176, 418621, 7);
        public static string LoadString7177() => Cache[7177] ?? DecodeAndCache(7177, 418628, 16);
        public static string LoadString7178() => Cache[7178] ?? DecodeAndCache(7178, 418644, 25);
        public static string LoadString7179() => Cache[7179] ?? DecodeAndCache(7179, 418669, 26);
        public static string LoadString7180() => Cache[7180] ?? DecodeAndCache(7180, 418695, 34);
        public static string LoadString7181() => Cache[7181] ?? DecodeAndCache(7181, 418729, 30);
        public static string LoadString7182() => Cache[7182] ?? DecodeAndCache(7182, 418759, 46);
        public static string LoadString7183() => Cache[7183] ?? DecodeAndCache(7183, 418805, 46);
        public static string LoadString7184() => Cache[7184] ?? DecodeAndCache(7184, 418851, 15);
        public static string LoadString7185() => Cache[7185] ?? DecodeAndCache(7185, 418866, 59);
        public static string LoadString7186() => Cache[7186] ?? DecodeAndCache(7186, 418925, 13);
        public static string LoadString7187() => Cache[7187] ?? DecodeAndCache(7187, 418938, 19);
        /// <summary>
        /// Equal lengths are allowed: 7188 and 7189 both take 6, at 418957 and 418963, and each
        /// offset still follows from the one before.
        /// </summary>
        public static string LoadString7188() => Cache[7188] ?? DecodeAndCache(7188, 418957, 6);
        public static string LoadString7189() => Cache[7189] ?? DecodeAndCache(7189, 418963, 6);
        public static string LoadString7190() => Cache[7190] ?? DecodeAndCache(7190, 418969, 9);
        public static string LoadString7191() => Cache[7191] ?? DecodeAndCache(7191, 418978, 8);
        /// <summary>
        /// The slice is 92 long and ends at 418986 + 92 = 419078, where 7193 begins.
        /// </summary>
        public static string LoadString7192() => Cache[7192] ?? DecodeAndCache(7192, 418986, 92);
        /// <summary>
        /// This is the longest slice in this run, at 208: 419078 + 208 = 419286, the offset of
        /// 7194.
        /// </summary>
        public static string LoadString7193() => Cache[7193] ?? DecodeAndCache(7193, 419078, 208);
        public static string LoadString7194() => Cache[7194] ?? DecodeAndCache(7194, 419286, 63);
        public static string LoadString7195() => Cache[7195] ?? DecodeAndCache(7195, 419349, 50);
        public static string LoadString7196() => Cache[7196] ?? DecodeAndCache(7196, 419399, 15);
        public static string LoadString7197() => Cache[7197] ?? DecodeAndCache(7197, 419414, 11);
        public static string LoadString7198() => Cache[7198] ?? DecodeAndCache(7198, 419425, 10);
        public static string LoadString7199() => Cache[7199] ?? DecodeAndCache(7199, 419435, 16);
        public static string LoadString7200() => Cache[7200] ?? DecodeAndCache(7200, 419451, 8);
        public static string LoadString7201() => Cache[7201] ?? DecodeAndCache(7201, 419459, 8);
        /// <summary>
        /// Length 12 from 419467 reaches 419479, which 7203 takes as its offset.
        /// </summary>
        public static string LoadString7202() => Cache[7202] ?? DecodeAndCache(7202, 419467, 12);
        public static string LoadString7203() => Cache[7203] ?? DecodeAndCache(7203, 419479, 16);
        public static string LoadString7204() => Cache[7204] ?? DecodeAndCache(7204, 419495, 15);
        /// <summary>
        /// The slice is 36 long and ends at 419510 + 36 = 419546, the start of 7206.
        /// </summary>
        public static string LoadString7205() => Cache[7205] ?? DecodeAndCache(7205, 419510, 36);
        public static string LoadString7206() => Cache[7206] ?? DecodeAndCache(7206, 419546, 10);
        public static string LoadString7207() => Cache[7207] ?? DecodeAndCache(7207, 419556, 11);
        public static string LoadString7208() => Cache[7208] ?? DecodeAndCache(7208, 419567, 18);
        public static string LoadString7209() => Cache[7209] ?? DecodeAndCache(7209, 419585, 8);
        public static string LoadString7210() => Cache[7210] ?? DecodeAndCache(7210, 419593, 32);
        /// <summary>
        /// This 3-long slice starts at 419625, so 7212 starts at 419628.
        /// </summary>
        public static string LoadString7211() => Cache[7211] ?? DecodeAndCache(7211, 419625, 3);
        public static string LoadString7212() => Cache[7212] ?? DecodeAndCache(7212, 419628, 20);
        /// <summary>
        /// At 110 long, this slice ends at 419648 + 110 = 419758, where 7214 starts.
        /// </summary>
        public static string LoadString7213() => Cache[7213] ?? DecodeAndCache(7213, 419648, 110);
        public static string LoadString7214() => Cache[7214] ?? DecodeAndCache(7214, 419758, 37);
        public static string LoadString7215() => Cache[7215] ?? DecodeAndCache(7215, 419795, 7);
        /// <summary>
        /// The slice is 24 long, from 419802 to 419826, which is the offset of 7217.
        /// </summary>
        public static string LoadString7216() => Cache[7216] ?? DecodeAndCache(7216, 419802, 24);
        public static string LoadString7217() => Cache[7217] ?? DecodeAndCache(7217, 419826, 14);
        public static string LoadString7218() => Cache[7218] ?? DecodeAndCache(7218, 419840, 7);
        public static string LoadString7219() => Cache[7219] ?? DecodeAndCache(7219, 419847, 15);
        public static string LoadString7220() => Cache[7220] ?? DecodeAndCache(7220, 419862, 25);
        public static string LoadString7221() => Cache[7221] ?? DecodeAndCache(7221, 419887, 8);
        /// <summary>
        /// 419895 + 36 = 419931 is the start of the final entry in this run.
        /// </summary>
        public static string LoadString7222() => Cache[7222] ?? DecodeAndCache(7222, 419895, 36);
        /// <summary>
        /// This is the last entry here: 419931 + 3 = 419934 closes the run, so the whole run spans
        /// 2934 and the 107 lengths sum to that figure. To keep the run unbroken, a following entry
        /// would start at 419934.
        /// </summary>
        public static string LoadString7223() => Cache[7223] ?? DecodeAndCache(7223, 419931, 3);
    }
}
