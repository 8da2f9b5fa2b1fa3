/*
 * Returns strings by number, with one parameterless static method for each number from 423 through
 * 844, 422 in all. Each method reads the Cache slot at its own number and returns that value when
 * it is not null. When the slot is null, it returns whatever DecodeAndCache produces for that
 * number and two integer literals. The second literal chains from method to method: it always
 * equals the previous method's second literal plus its third, starting at 37616 and ending at
 * 80723 + 87 = 80810. No method calls another, so callers may use them in any order.
 */
namespace App.Resources2
{
    internal partial class StringTable
    {
        /// <summary>
        /// Gets its result in at most two steps. It reads Cache[423], and any non-null value is
        /// returned without calling DecodeAndCache, an empty string included, since ?? tests only
        /// for null. Only a null slot leads to DecodeAndCache(423, 37616, 96), and that call's
        /// result is returned directly, null included, because ?? does not read the slot again. The
        /// first literal must equal both the slot index and the number in the method name; if they
        /// differed, the method would test one slot and pass a different number to the call.
        /// </summary>
        public static string LookupString423() => Cache[423] ?? DecodeAndCache(423, 37616, 96);
        /// <summary>
        /// Start of the chain check: the previous method passes 37616 and 96, and 37616 + 96 =
        /// 37712 is exactly the second literal here. The same addition holds for every consecutive
        /// pair through LookupString844. Changing one third literal without shifting every later
        /// second literal by the same amount breaks the chain from that method onward.
        /// </summary>
        public static string LookupString424() => Cache[424] ?? DecodeAndCache(424, 37712, 92);
        public static string LookupString425() => Cache[425] ?? DecodeAndCache(425, 37804, 103);
        /// <summary>
        /// This method never writes to Cache itself. Whether a later call to it skips
        /// DecodeAndCache depends only on whether Cache[426] is non-null by then.
        /// </summary>
        public static string LookupString426() => Cache[426] ?? DecodeAndCache(426, 37907, 120);
        public static string LookupString427() => Cache[427] ?? DecodeAndCache(427, 38027, 95);
        /// <summary>
        /// There is no try or catch here, so any exception from indexing Cache or from
        /// DecodeAndCache reaches the caller unchanged.
        /// </summary>
        public static string LookupString428() => Cache[428] ?? DecodeAndCache(428, 38122, 156);
        public static string LookupString429() => Cache[429] ?? DecodeAndCache(429, 38278, 78);
        public static string LookupString430() => Cache[430] ?? DecodeAndCache(430, 38356, 85);
        public static string LookupString431() => Cache[431] ?? DecodeAndCache(431, 38441, 107);
        /// <summary>
        /// Short and long third literals alternate freely, as here with 65 after 107. 38441 + 107 =
        /// 38548 gives this second literal, and 38548 + 65 = 38613 gives the next one. The chain
        /// depends on each sum, not on any ordering of the sizes.
        /// </summary>
        public static string LookupString432() => Cache[432] ?? DecodeAndCache(432, 38548, 65);
        public static string LookupString433() => Cache[433] ?? DecodeAndCache(433, 38613, 119);
        public static string LookupString434() => Cache[434] ?? DecodeAndCache(434, 38732, 60);
        public static string LookupString435() => Cache[435] ?? DecodeAndCache(435, 38792, 74);
        public static string LookupString436() => Cache[436] ?? DecodeAndCache(436, 38866, 122);
        public static string LookupString437() => Cache[437] ?? DecodeAndCache(437, 38988, 81);
        public static string LookupString438() => Cache[438] ?? DecodeAndCache(438, 39069, 72);
        public static string LookupString439() => Cache[439] ?? DecodeAndCache(439, 39141, 82);
        public static string LookupString440() => Cache[440] ?? DecodeAndCache(440, 39223, 84);
        /// <summary>
        /// 214 is the first third literal above 200, and the chain absorbs it like any other. 39223
        /// + 84 = 39307 opens this call, and 39307 + 214 = 39521 is the second literal of
        /// LookupString442.
        /// </summary>
        public static string LookupString441() => Cache[441] ?? DecodeAndCache(441, 39307, 214);
        public static string LookupString442() => Cache[442] ?? DecodeAndCache(442, 39521, 79);
        public static string LookupString443() => Cache[443] ?? DecodeAndCache(443, 39600, 66);
        public static string LookupString444() => Cache[444] ?? DecodeAndCache(444, 39666, 70);
        public static string LookupString445() => Cache[445] ?? DecodeAndCache(445, 39736, 68);
        public static string LookupString446() => Cache[446] ?? DecodeAndCache(446, 39804, 61);
        public static string LookupString447() => Cache[447] ?? DecodeAndCache(447, 39865, 70);
        public static string LookupString448() => Cache[448] ?? DecodeAndCache(448, 39935, 127);
        public static string LookupString449() => Cache[449] ?? DecodeAndCache(449, 40062, 100);
        /// <summary>
        /// Across the 27 methods from 423 to 449, the third literals add up to 40162 − 37616 =
        /// 2546. A whole block can therefore be checked with one subtraction of second literals
        /// instead of one addition per method.
        /// </summary>
        public static string LookupString450() => Cache[450] ?? DecodeAndCache(450, 40162, 111);
        public static string LookupString451() => Cache[451] ?? DecodeAndCache(451, 40273, 110);
        public static string LookupString452() => Cache[452] ?? DecodeAndCache(452, 40383, 97);
        public static string LookupString453() => Cache[453] ?? DecodeAndCache(453, 40480, 91);
        public static string LookupString454() => Cache[454] ?? DecodeAndCache(454, 40571, 62);
        public static string LookupString455() => Cache[455] ?? DecodeAndCache(455, 40633, 81);
        public static string LookupString456() => Cache[456] ?? DecodeAndCache(456, 40714, 92);
        public static string LookupString457() => Cache[457] ?? DecodeAndCache(457, 40806, 106);
        public static string LookupString458() => Cache[458] ?? DecodeAndCache(458, 40912, 61);
        public static string LookupString459() => Cache[459] ?? DecodeAndCache(459, 40973, 74);
        public static string LookupString460() => Cache[460] ?? DecodeAndCache(460, 41047, 63);
        public static string LookupString461() => Cache[461] ?? DecodeAndCache(461, 41110, 59);
        public static string LookupString462() => Cache[462] ?? DecodeAndCache(462, 41169, 120);
        public static string LookupString463() => Cache[463] ?? DecodeAndCache(463, 41289, 100);
        public static string LookupString464() => Cache[464] ?? DecodeAndCache(464, 41389, 83);
        public static string LookupString465() => Cache[465] ?? DecodeAndCache(465, 41472, 130);
        public static string LookupString466() => Cache[466] ?? DecodeAndCache(466, 41602, 76);
        public static string LookupString467() => Cache[467] ?? DecodeAndCache(467, 41678, 71);
        /// <summary>
        /// 165 is the largest third literal between 442 and 470, the next highest being 130. Even
        /// so, 41749 + 165 = 41914 lands exactly on the second literal of LookupString469.
        /// </summary>
        public static string LookupString468() => Cache[468] ?? DecodeAndCache(468, 41749, 165);
        public static string LookupString469() => Cache[469] ?? DecodeAndCache(469, 41914, 61);
        public static string LookupString470() => Cache[470] ?? DecodeAndCache(470, 41975, 114);
        public static string LookupString471() => Cache[471] ?? DecodeAndCache(471, 42089, 144);
        public static string LookupString472() => Cache[472] ?? DecodeAndCache(472, 42233, 110);
        public static string LookupString473() => Cache[473] ?? DecodeAndCache(473, 42343, 74);
        public static string LookupString474() => Cache[474] ?? DecodeAndCache(474, 42417, 69);
        public static string LookupString475() => Cache[475] ?? DecodeAndCache(475, 42486, 88);
        public static string LookupString476() => Cache[476] ?? DecodeAndCache(476, 42574, 78);
        public static string LookupString477() => Cache[477] ?? DecodeAndCache(477, 42652, 89);
        public static string LookupString478() => Cache[478] ?? DecodeAndCache(478, 42741, 79);
        public static string LookupString479() => Cache[479] ?? DecodeAndCache(479, 42820, 95);
        public static string LookupString480() => Cache[480] ?? DecodeAndCache(480, 42915, 88);
        /// <summary>
        /// 50 is the smallest third literal up to this point, and the rule is unchanged. 42915 + 88
        /// = 43003 opens this call, and 43003 + 50 = 43053 opens LookupString482.
        /// </summary>
        public static string LookupString481() => Cache[481] ?? DecodeAndCache(481, 43003, 50);
        public static string LookupString482() => Cache[482] ?? DecodeAndCache(482, 43053, 77);
        public static string LookupString483() => Cache[483] ?? DecodeAndCache(483, 43130, 109);
        public static string LookupString484() => Cache[484] ?? DecodeAndCache(484, 43239, 80);
        public static string LookupString485() => Cache[485] ?? DecodeAndCache(485, 43319, 93);
        public static string LookupString486() => Cache[486] ?? DecodeAndCache(486, 43412, 64);
        public static string LookupString487() => Cache[487] ?? DecodeAndCache(487, 43476, 112);
        public static string LookupString488() => Cache[488] ?? DecodeAndCache(488, 43588, 130);
        public static string LookupString489() => Cache[489] ?? DecodeAndCache(489, 43718, 120);
        public static string LookupString490() => Cache[490] ?? DecodeAndCache(490, 43838, 135);
        public static string LookupString491() => Cache[491] ?? DecodeAndCache(491, 43973, 142);
        public static string LookupString492() => Cache[492] ?? DecodeAndCache(492, 44115, 51);
        public static string LookupString493() => Cache[493] ?? DecodeAndCache(493, 44166, 121);
        public static string LookupString494() => Cache[494] ?? DecodeAndCache(494, 44287, 78);
        public static string LookupString495() => Cache[495] ?? DecodeAndCache(495, 44365, 81);
        public static string LookupString496() => Cache[496] ?? DecodeAndCache(496, 44446, 71);
        public static string LookupString497() => Cache[497] ?? DecodeAndCache(497, 44517, 62);
        public static string LookupString498() => Cache[498] ?? DecodeAndCache(498, 44579, 79);
        public static string LookupString499() => Cache[499] ?? DecodeAndCache(499, 44658, 71);
        /// <summary>
        /// Numbers 500 and 505 both pass 132 as their third literal. Equal values are harmless
        /// because only the sums matter: 44729 + 132 = 44861 here, and 45309 + 132 = 45441 at 505.
        /// </summary>
        public static string LookupString500() => Cache[500] ?? DecodeAndCache(500, 44729, 132);
        public static string LookupString501() => Cache[501] ?? DecodeAndCache(501, 44861, 115);
        public static string LookupString502() => Cache[502] ?? DecodeAndCache(502, 44976, 140);
        public static string LookupString503() => Cache[503] ?? DecodeAndCache(503, 45116, 100);
        public static string LookupString504() => Cache[504] ?? DecodeAndCache(504, 45216, 93);
        public static string LookupString505() => Cache[505] ?? DecodeAndCache(505, 45309, 132);
        public static string LookupString506() => Cache[506] ?? DecodeAndCache(506, 45441, 118);
        public static string LookupString507() => Cache[507] ?? DecodeAndCache(507, 45559, 103);
        public static string LookupString508() => Cache[508] ?? DecodeAndCache(508, 45662, 95);
        public static string LookupString509() => Cache[509] ?? DecodeAndCache(509, 45757, 104);
        public static string LookupString510() => Cache[510] ?? DecodeAndCache(510, 45861, 81);
        public static string LookupString511() => Cache[511] ?? DecodeAndCache(511, 45942, 97);
        public static string LookupString512() => Cache[512] ?? DecodeAndCache(512, 46039, 96);
        public static string LookupString513() => Cache[513] ?? DecodeAndCache(513, 46135, 121);
        public static string LookupString514() => Cache[514] ?? DecodeAndCache(514, 46256, 120);
        public static string LookupString515() => Cache[515] ?? DecodeAndCache(515, 46376, 127);
        public static string LookupString516() => Cache[516] ?? DecodeAndCache(516, 46503, 107);
        public static string LookupString517() => Cache[517] ?? DecodeAndCache(517, 46610, 121);
        public static string LookupString518() => Cache[518] ?? DecodeAndCache(518, 46731, 104);
        public static string LookupString519() => Cache[519] ?? DecodeAndCache(519, 46835, 120);
        /// <summary>
        /// 42 is lower still, the smallest so far. 46835 + 120 = 46955 starts this call, and 46955
        /// + 42 = 46997 starts LookupString521.
        /// </summary>
        public static string LookupString520() => Cache[520] ?? DecodeAndCache(520, 46955, 42);
        public static string LookupString521() => Cache[521] ?? DecodeAndCache(521, 46997, 96);
        public static string LookupString522() => Cache[522] ?? DecodeAndCache(522, 47093, 86);
        public static string LookupString523() => Cache[523] ?? DecodeAndCache(523, 47179, 87);
        public static string LookupString524() => Cache[524] ?? DecodeAndCache(524, 47266, 62);
        public static string LookupString525() => Cache[525] ?? DecodeAndCache(525, 47328, 48);
        public static string LookupString526() => Cache[526] ?? DecodeAndCache(526, 47376, 95);
        public static string LookupString527() => Cache[527] ?? DecodeAndCache(527, 47471, 79);
        public static string LookupString528() => Cache[528] ?? DecodeAndCache(528, 47550, 66);
        public static string LookupString529() => Cache[529] ?? DecodeAndCache(529, 47616, 112);
        public static string LookupString530() => Cache[530] ?? DecodeAndCache(530, 47728, 138);
        public static string LookupString531() => Cache[531] ?? DecodeAndCache(531, 47866, 114);
        public static string LookupString532() => Cache[532] ?? DecodeAndCache(532, 47980, 116);
        public static string LookupString533() => Cache[533] ?? DecodeAndCache(533, 48096, 118);
        public static string LookupString534() => Cache[534] ?? DecodeAndCache(534, 48214, 113);
        public static string LookupString535() => Cache[535] ?? DecodeAndCache(535, 48327, 64);
        public static string LookupString536() => Cache[536] ?? DecodeAndCache(536, 48391, 60);
        public static string LookupString537() => Cache[537] ?? DecodeAndCache(537, 48451, 154);
        public static string LookupString538() => Cache[538] ?? DecodeAndCache(538, 48605, 112);
        public static string LookupString539() => Cache[539] ?? DecodeAndCache(539, 48717, 110);
        public static string LookupString540() => Cache[540] ?? DecodeAndCache(540, 48827, 131);
        public static string LookupString541() => Cache[541] ?? DecodeAndCache(541, 48958, 112);
        public static string LookupString542() => Cache[542] ?? DecodeAndCache(542, 49070, 82);
        /// <summary>
        /// Opens a run of five larger third literals, 177, 155, 155, 157 and 195, which sum to 839.
        /// 49152 + 839 = 49991, which is exactly the second literal of LookupString548.
        /// </summary>
        public static string LookupString543() => Cache[543] ?? DecodeAndCache(543, 49152, 177);
        public static string LookupString544() => Cache[544] ?? DecodeAndCache(544, 49329, 155);
        /// <summary>
        /// Back-to-back equal third literals, 155 at 544 and 155 here, still yield distinct second
        /// literals: 49329 + 155 = 49484 and 49484 + 155 = 49639. Every third literal in the file
        /// is at least 22, so the second literals strictly increase and no two calls share one.
        /// </summary>
        public static string LookupString545() => Cache[545] ?? DecodeAndCache(545, 49484, 155);
        public static string LookupString546() => Cache[546] ?? DecodeAndCache(546, 49639, 157);
        public static string LookupString547() => Cache[547] ?? DecodeAndCache(547, 49796, 195);
        public static string LookupString548() => Cache[548] ?? DecodeAndCache(548, 49991, 90);
        public static string LookupString549() => Cache[549] ?? DecodeAndCache(549, 50081, 104);
        public static string LookupString550() => Cache[550] ?? DecodeAndCache(550, 50185, 107);
        /// <summary>
        /// 216 edges past the 214 of LookupString441 as the largest so far. 50292 + 216 = 50508
        /// leads into LookupString552.
        /// </summary>
        public static string LookupString551() => Cache[551] ?? DecodeAndCache(551, 50292, 216);
        public static string LookupString552() => Cache[552] ?? DecodeAndCache(552, 50508, 103);
        public static string LookupString553() => Cache[553] ?? DecodeAndCache(553, 50611, 105);
        public static string LookupString554() => Cache[554] ?? DecodeAndCache(554, 50716, 109);
        public static string LookupString555() => Cache[555] ?? DecodeAndCache(555, 50825, 104);
        public static string LookupString556() => Cache[556] ?? DecodeAndCache(556, 50929, 102);
        public static string LookupString557() => Cache[557] ?? DecodeAndCache(557, 51031, 102);
        public static string LookupString558() => Cache[558] ?? DecodeAndCache(558, 51133, 57);
        public static string LookupString559() => Cache[559] ?? DecodeAndCache(559, 51190, 48);
        public static string LookupString560() => Cache[560] ?? DecodeAndCache(560, 51238, 139);
        public static string LookupString561() => Cache[561] ?? DecodeAndCache(561, 51377, 45);
        public static string LookupString562() => Cache[562] ?? DecodeAndCache(562, 51422, 54);
        public static string LookupString563() => Cache[563] ?? DecodeAndCache(563, 51476, 65);
        public static string LookupString564() => Cache[564] ?? DecodeAndCache(564, 51541, 85);
        public static string LookupString565() => Cache[565] ?? DecodeAndCache(565, 51626, 85);
        public static string LookupString566() => Cache[566] ?? DecodeAndCache(566, 51711, 68);
        public static string LookupString567() => Cache[567] ?? DecodeAndCache(567, 51779, 58);
        public static string LookupString568() => Cache[568] ?? DecodeAndCache(568, 51837, 62);
        public static string LookupString569() => Cache[569] ?? DecodeAndCache(569, 51899, 81);
        public static string LookupString570() => Cache[570] ?? DecodeAndCache(570, 51980, 70);
        public static string LookupString571() => Cache[571] ?? DecodeAndCache(571, 52050, 98);
        public static string LookupString572() => Cache[572] ?? DecodeAndCache(572, 52148, 131);
        public static string LookupString573() => Cache[573] ?? DecodeAndCache(573, 52279, 98);
        public static string LookupString574() => Cache[574] ?? DecodeAndCache(574, 52377, 118);
        public static string LookupString575() => Cache[575] ?? DecodeAndCache(575, 52495, 106);
        public static string LookupString576() => Cache[576] ?? DecodeAndCache(576, 52601, 104);
        public static string LookupString577() => Cache[577] ?? DecodeAndCache(577, 52705, 112);
        public static string LookupString578() => Cache[578] ?? DecodeAndCache(578, 52817, 68);
        public static string LookupString579() => Cache[579] ?? DecodeAndCache(579, 52885, 96);
        public static string LookupString580() => Cache[580] ?? DecodeAndCache(580, 52981, 89);
        public static string LookupString581() => Cache[581] ?? DecodeAndCache(581, 53070, 86);
        public static string LookupString582() => Cache[582] ?? DecodeAndCache(582, 53156, 71);
        public static string LookupString583() => Cache[583] ?? DecodeAndCache(583, 53227, 127);
        public static string LookupString584() => Cache[584] ?? DecodeAndCache(584, 53354, 111);
        public static string LookupString585() => Cache[585] ?? DecodeAndCache(585, 53465, 104);
        public static string LookupString586() => Cache[586] ?? DecodeAndCache(586, 53569, 60);
        public static string LookupString587() => Cache[587] ?? DecodeAndCache(587, 53629, 84);
        public static string LookupString588() => Cache[588] ?? DecodeAndCache(588, 53713, 130);
        public static string LookupString589() => Cache[589] ?? DecodeAndCache(589, 53843, 141);
        public static string LookupString590() => Cache[590] ?? DecodeAndCache(590, 53984, 104);
        public static string LookupString591() => Cache[591] ?? DecodeAndCache(591, 54088, 115);
        public static string LookupString592() => Cache[592] ?? DecodeAndCache(592, 54203, 109);
        public static string LookupString593() => Cache[593] ?? DecodeAndCache(593, 54312, 122);
        public static string LookupString594() => Cache[594] ?? DecodeAndCache(594, 54434, 105);
        public static string LookupString595() => Cache[595] ?? DecodeAndCache(595, 54539, 102);
        public static string LookupString596() => Cache[596] ?? DecodeAndCache(596, 54641, 115);
        public static string LookupString597() => Cache[597] ?? DecodeAndCache(597, 54756, 73);
        public static string LookupString598() => Cache[598] ?? DecodeAndCache(598, 54829, 53);
        public static string LookupString599() => Cache[599] ?? DecodeAndCache(599, 54882, 73);
        /// <summary>
        /// Across the 177 methods from 423 to 599, the third literals sum to 54955 − 37616 = 17339,
        /// which averages about 98 per method. 54955 is this method's second literal.
        /// </summary>
        public static string LookupString600() => Cache[600] ?? DecodeAndCache(600, 54955, 71);
        public static string LookupString601() => Cache[601] ?? DecodeAndCache(601, 55026, 74);
        public static string LookupString602() => Cache[602] ?? DecodeAndCache(602, 55100, 76);
        public static string LookupString603() => Cache[603] ?? DecodeAndCache(603, 55176, 132);
        public static string LookupString604() => Cache[604] ?? DecodeAndCache(604, 55308, 139);
        public static string LookupString605() => Cache[605] ?? DecodeAndCache(605, 55447, 122);
        public static string LookupString606() => Cache[606] ?? DecodeAndCache(606, 55569, 125);
        /// <summary>
        /// 224 sets a new high. 55694 + 224 = 55918, and the following 191, 162 and 159 carry the
        /// chain to 55918 + 512 = 56430, the second literal of LookupString611.
        /// </summary>
        public static string LookupString607() => Cache[607] ?? DecodeAndCache(607, 55694, 224);
        public static string LookupString608() => Cache[608] ?? DecodeAndCache(608, 55918, 191);
        public static string LookupString609() => Cache[609] ?? DecodeAndCache(609, 56109, 162);
        public static string LookupString610() => Cache[610] ?? DecodeAndCache(610, 56271, 159);
        public static string LookupString611() => Cache[611] ?? DecodeAndCache(611, 56430, 86);
        public static string LookupString612() => Cache[612] ?? DecodeAndCache(612, 56516, 65);
        public static string LookupString613() => Cache[613] ?? DecodeAndCache(613, 56581, 175);
        public static string LookupString614() => Cache[614] ?? DecodeAndCache(614, 56756, 130);
        public static string LookupString615() => Cache[615] ?? DecodeAndCache(615, 56886, 92);
        public static string LookupString616() => Cache[616] ?? DecodeAndCache(616, 56978, 64);
        public static string LookupString617() => Cache[617] ?? DecodeAndCache(617, 57042, 101);
        public static string LookupString618() => Cache[618] ?? DecodeAndCache(618, 57143, 109);
        public static string LookupString619() => Cache[619] ?? DecodeAndCache(619, 57252, 58);
        /// <summary>
        /// 57252 + 58 = 57310 starts this call even though its third literal, 182, is more than
        /// three times the previous one. Neighbouring sizes play no part; only the running total
        /// does.
        /// </summary>
        public static string LookupString620() => Cache[620] ?? DecodeAndCache(620, 57310, 182);
        public static string LookupString621() => Cache[621] ?? DecodeAndCache(621, 57492, 80);
        public static string LookupString622() => Cache[622] ?? DecodeAndCache(622, 57572, 77);
        public static string LookupString623() => Cache[623] ?? DecodeAndCache(623, 57649, 131);
        public static string LookupString624() => Cache[624] ?? DecodeAndCache(624, 57780, 61);
        public static string LookupString625() => Cache[625] ?? DecodeAndCache(625, 57841, 117);
        public static string LookupString626() => Cache[626] ?? DecodeAndCache(626, 57958, 75);
        public static string LookupString627() => Cache[627] ?? DecodeAndCache(627, 58033, 65);
        public static string LookupString628() => Cache[628] ?? DecodeAndCache(628, 58098, 88);
        public static string LookupString629() => Cache[629] ?? DecodeAndCache(629, 58186, 92);
        public static string LookupString630() => Cache[630] ?? DecodeAndCache(630, 58278, 172);
        public static string LookupString631() => Cache[631] ?? DecodeAndCache(631, 58450, 182);
        public static string LookupString632() => Cache[632] ?? DecodeAndCache(632, 58632, 128);
        public static string LookupString633() => Cache[633] ?? DecodeAndCache(633, 58760, 88);
        public static string LookupString634() => Cache[634] ?? DecodeAndCache(634, 58848, 94);
        public static string LookupString635() => Cache[635] ?? DecodeAndCache(635, 58942, 117);
        public static string LookupString636() => Cache[636] ?? DecodeAndCache(636, 59059, 107);
        public static string LookupString637() => Cache[637] ?? DecodeAndCache(637, 59166, 110);
        public static string LookupString638() => Cache[638] ?? DecodeAndCache(638, 59276, 81);
        public static string LookupString639() => Cache[639] ?? DecodeAndCache(639, 59357, 85);
        public static string LookupString640() => Cache[640] ?? DecodeAndCache(640, 59442, 79);
        public static string LookupString641() => Cache[641] ?? DecodeAndCache(641, 59521, 53);
        public static string LookupString642() => Cache[642] ?? DecodeAndCache(642, 59574, 56);
        public static string LookupString643() => Cache[643] ?? DecodeAndCache(643, 59630, 107);
        public static string LookupString644() => Cache[644] ?? DecodeAndCache(644, 59737, 107);
        public static string LookupString645() => Cache[645] ?? DecodeAndCache(645, 59844, 79);
        public static string LookupString646() => Cache[646] ?? DecodeAndCache(646, 59923, 102);
        public static string LookupString647() => Cache[647] ?? DecodeAndCache(647, 60025, 86);
        public static string LookupString648() => Cache[648] ?? DecodeAndCache(648, 60111, 85);
        public static string LookupString649() => Cache[649] ?? DecodeAndCache(649, 60196, 83);
        public static string LookupString650() => Cache[650] ?? DecodeAndCache(650, 60279, 82);
        /// <summary>
        /// The fifteen methods from 651 to 665 carry mostly larger third literals. Together they
        /// advance the chain from 60361 to 62900, a span of 2539.
        /// </summary>
        public static string LookupString651() => Cache[651] ?? DecodeAndCache(651, 60361, 191);
        public static string LookupString652() => Cache[652] ?? DecodeAndCache(652, 60552, 200);
        public static string LookupString653() => Cache[653] ?? DecodeAndCache(653, 60752, 205);
        public static string LookupString654() => Cache[654] ?? DecodeAndCache(654, 60957, 159);
        public static string LookupString655() => Cache[655] ?? DecodeAndCache(655, 61116, 145);
        public static string LookupString656() => Cache[656] ?? DecodeAndCache(656, 61261, 143);
        public static string LookupString657() => Cache[657] ?? DecodeAndCache(657, 61404, 171);
        /// <summary>
        /// Another equal pair, 171 at 657 and 171 here. 61404 + 171 = 61575 opens this call, and
        /// 61575 + 171 = 61746 opens the next.
        /// </summary>
        public static string LookupString658() => Cache[658] ?? DecodeAndCache(658, 61575, 171);
        public static string LookupString659() => Cache[659] ?? DecodeAndCache(659, 61746, 173);
        public static string LookupString660() => Cache[660] ?? DecodeAndCache(660, 61919, 170);
        public static string LookupString661() => Cache[661] ?? DecodeAndCache(661, 62089, 181);
        public static string LookupString662() => Cache[662] ?? DecodeAndCache(662, 62270, 131);
        public static string LookupString663() => Cache[663] ?? DecodeAndCache(663, 62401, 190);
        public static string LookupString664() => Cache[664] ?? DecodeAndCache(664, 62591, 169);
        public static string LookupString665() => Cache[665] ?? DecodeAndCache(665, 62760, 140);
        public static string LookupString666() => Cache[666] ?? DecodeAndCache(666, 62900, 93);
        public static string LookupString667() => Cache[667] ?? DecodeAndCache(667, 62993, 99);
        public static string LookupString668() => Cache[668] ?? DecodeAndCache(668, 63092, 172);
        public static string LookupString669() => Cache[669] ?? DecodeAndCache(669, 63264, 76);
        public static string LookupString670() => Cache[670] ?? DecodeAndCache(670, 63340, 77);
        public static string LookupString671() => Cache[671] ?? DecodeAndCache(671, 63417, 74);
        public static string LookupString672() => Cache[672] ?? DecodeAndCache(672, 63491, 84);
        public static string LookupString673() => Cache[673] ?? DecodeAndCache(673, 63575, 95);
        public static string LookupString674() => Cache[674] ?? DecodeAndCache(674, 63670, 61);
        public static string LookupString675() => Cache[675] ?? DecodeAndCache(675, 63731, 98);
        public static string LookupString676() => Cache[676] ?? DecodeAndCache(676, 63829, 104);
        public static string LookupString677() => Cache[677] ?? DecodeAndCache(677, 63933, 95);
        public static string LookupString678() => Cache[678] ?? DecodeAndCache(678, 64028, 65);
        public static string LookupString679() => Cache[679] ?? DecodeAndCache(679, 64093, 156);
        public static string LookupString680() => Cache[680] ?? DecodeAndCache(680, 64249, 158);
        public static string LookupString681() => Cache[681] ?? DecodeAndCache(681, 64407, 148);
        public static string LookupString682() => Cache[682] ?? DecodeAndCache(682, 64555, 150);
        public static string LookupString683() => Cache[683] ?? DecodeAndCache(683, 64705, 90);
        public static string LookupString684() => Cache[684] ?? DecodeAndCache(684, 64795, 140);
        /// <summary>
        /// Begins the three largest consecutive third literals in the file, 247, 256 and 261. 64935
        /// + 247 + 256 + 261 = 65699, the second literal of LookupString688.
        /// </summary>
        public static string LookupString685() => Cache[685] ?? DecodeAndCache(685, 64935, 247);
        public static string LookupString686() => Cache[686] ?? DecodeAndCache(686, 65182, 256);
        /// <summary>
        /// 261 is the largest third literal anywhere in the file. 65182 + 256 = 65438 opens this
        /// call.
        /// </summary>
        public static string LookupString687() => Cache[687] ?? DecodeAndCache(687, 65438, 261);
        /// <summary>
        /// From here on, the second literal exceeds 65535 (65438 + 261 = 65699). The parameter
        /// receiving it must be wider than 16 bits for these literals to compile, and it must hold
        /// at least 80723 by the last method.
        /// </summary>
        public static string LookupString688() => Cache[688] ?? DecodeAndCache(688, 65699, 95);
        public static string LookupString689() => Cache[689] ?? DecodeAndCache(689, 65794, 115);
        public static string LookupString690() => Cache[690] ?? DecodeAndCache(690, 65909, 114);
        public static string LookupString691() => Cache[691] ?? DecodeAndCache(691, 66023, 116);
        public static string LookupString692() => Cache[692] ?? DecodeAndCache(692, 66139, 164);
        public static string LookupString693() => Cache[693] ?? DecodeAndCache(693, 66303, 85);
        public static string LookupString694() => Cache[694] ?? DecodeAndCache(694, 66388, 88);
        public static string LookupString695() => Cache[695] ?? DecodeAndCache(695, 66476, 70);
        public static string LookupString696() => Cache[696] ?? DecodeAndCache(696, 66546, 75);
        public static string LookupString697() => Cache[697] ?? DecodeAndCache(697, 66621, 77);
        public static string LookupString698() => Cache[698] ?? DecodeAndCache(698, 66698, 84);
        public static string LookupString699() => Cache[699] ?? DecodeAndCache(699, 66782, 71);
        public static string LookupString700() => Cache[700] ?? DecodeAndCache(700, 66853, 96);
        public static string LookupString701() => Cache[701] ?? DecodeAndCache(701, 66949, 68);
        public static string LookupString702() => Cache[702] ?? DecodeAndCache(702, 67017, 75);
        public static string LookupString703() => Cache[703] ?? DecodeAndCache(703, 67092, 102);
        public static string LookupString704() => Cache[704] ?? DecodeAndCache(704, 67194, 129);
        public static string LookupString705() => Cache[705] ?? DecodeAndCache(705, 67323, 114);
        public static string LookupString706() => Cache[706] ?? DecodeAndCache(706, 67437, 167);
        public static string LookupString707() => Cache[707] ?? DecodeAndCache(707, 67604, 78);
        public static string LookupString708() => Cache[708] ?? DecodeAndCache(708, 67682, 93);
        public static string LookupString709() => Cache[709] ?? DecodeAndCache(709, 67775, 68);
        public static string LookupString710() => Cache[710] ?? DecodeAndCache(710, 67843, 61);
        public static string LookupString711() => Cache[711] ?? DecodeAndCache(711, 67904, 70);
        public static string LookupString712() => Cache[712] ?? DecodeAndCache(712, 67974, 154);
        public static string LookupString713() => Cache[713] ?? DecodeAndCache(713, 68128, 85);
        public static string LookupString714() => Cache[714] ?? DecodeAndCache(714, 68213, 71);
        public static string LookupString715() => Cache[715] ?? DecodeAndCache(715, 68284, 70);
        public static string LookupString716() => Cache[716] ?? DecodeAndCache(716, 68354, 98);
        public static string LookupString717() => Cache[717] ?? DecodeAndCache(717, 68452, 62);
        public static string LookupString718() => Cache[718] ?? DecodeAndCache(718, 68514, 109);
        public static string LookupString719() => Cache[719] ?? DecodeAndCache(719, 68623, 73);
        public static string LookupString720() => Cache[720] ?? DecodeAndCache(720, 68696, 137);
        public static string LookupString721() => Cache[721] ?? DecodeAndCache(721, 68833, 74);
        /// <summary>
        /// Equal neighbours again, 74 and 74. 68833 + 74 = 68907 opens this call, and 68907 + 74 =
        /// 68981 opens LookupString723.
        /// </summary>
        public static string LookupString722() => Cache[722] ?? DecodeAndCache(722, 68907, 74);
        public static string LookupString723() => Cache[723] ?? DecodeAndCache(723, 68981, 82);
        public static string LookupString724() => Cache[724] ?? DecodeAndCache(724, 69063, 163);
        public static string LookupString725() => Cache[725] ?? DecodeAndCache(725, 69226, 179);
        public static string LookupString726() => Cache[726] ?? DecodeAndCache(726, 69405, 152);
        /// <summary>
        /// Opens a run of small third literals, 43, 39, 46, 75 and 22, which sum to 225. Together
        /// they move the chain only from 69557 to 69782.
        /// </summary>
        public static string LookupString727() => Cache[727] ?? DecodeAndCache(727, 69557, 43);
        public static string LookupString728() => Cache[728] ?? DecodeAndCache(728, 69600, 39);
        public static string LookupString729() => Cache[729] ?? DecodeAndCache(729, 69639, 46);
        public static string LookupString730() => Cache[730] ?? DecodeAndCache(730, 69685, 75);
        /// <summary>
        /// 22 is the smallest third literal in the file. 69685 + 75 = 69760 starts this call, and
        /// 69760 + 22 = 69782 starts the next.
        /// </summary>
        public static string LookupString731() => Cache[731] ?? DecodeAndCache(731, 69760, 22);
        public static string LookupString732() => Cache[732] ?? DecodeAndCache(732, 69782, 131);
        public static string LookupString733() => Cache[733] ?? DecodeAndCache(733, 69913, 138);
        public static string LookupString734() => Cache[734] ?? DecodeAndCache(734, 70051, 210);
        public static string LookupString735() => Cache[735] ?? DecodeAndCache(735, 70261, 124);
        public static string LookupString736() => Cache[736] ?? DecodeAndCache(736, 70385, 93);
        public static string LookupString737() => Cache[737] ?? DecodeAndCache(737, 70478, 153);
        public static string LookupString738() => Cache[738] ?? DecodeAndCache(738, 70631, 115);
        public static string LookupString739() => Cache[739] ?? DecodeAndCache(739, 70746, 156);
        public static string LookupString740() => Cache[740] ?? DecodeAndCache(740, 70902, 101);
        public static string LookupString741() => Cache[741] ?? DecodeAndCache(741, 71003, 101);
        public static string LookupString742() => Cache[742] ?? DecodeAndCache(742, 71104, 97);
        public static string LookupString743() => Cache[743] ?? DecodeAndCache(743, 71201, 105);
        public static string LookupString744() => Cache[744] ?? DecodeAndCache(744, 71306, 164);
        public static string LookupString745() => Cache[745] ?? DecodeAndCache(745, 71470, 154);
        public static string LookupString746() => Cache[746] ?? DecodeAndCache(746, 71624, 105);
        public static string LookupString747() => Cache[747] ?? DecodeAndCache(747, 71729, 107);
        public static string LookupString748() => Cache[748] ?? DecodeAndCache(748, 71836, 106);
        public static string LookupString749() => Cache[749] ?? DecodeAndCache(749, 71942, 108);
        public static string LookupString750() => Cache[750] ?? DecodeAndCache(750, 72050, 80);
        public static string LookupString751() => Cache[751] ?? DecodeAndCache(751, 72130, 93);
        public static string LookupString752() => Cache[752] ?? DecodeAndCache(752, 72223, 86);
        /// <summary>
        /// 28, and the 32 of LookupString754, are the next smallest after 22. 72223 + 86 = 72309
        /// opens this call, and 72309 + 28 = 72337 opens the next.
        /// </summary>
        public static string LookupString753() => Cache[753] ?? DecodeAndCache(753, 72309, 28);
        public static string LookupString754() => Cache[754] ?? DecodeAndCache(754, 72337, 32);
        /// <summary>
        /// 187 follows the two small values directly: 72337 + 32 = 72369 opens this call, and 72369
        /// + 187 = 72556 opens LookupString756.
        /// </summary>
        public static string LookupString755() => Cache[755] ?? DecodeAndCache(755, 72369, 187);
        public static string LookupString756() => Cache[756] ?? DecodeAndCache(756, 72556, 112);
        public static string LookupString757() => Cache[757] ?? DecodeAndCache(757, 72668, 77);
        public static string LookupString758() => Cache[758] ?? DecodeAndCache(758, 72745, 82);
        public static string LookupString759() => Cache[759] ?? DecodeAndCache(759, 72827, 75);
        public static string LookupString760() => Cache[760] ?? DecodeAndCache(760, 72902, 75);
        public static string LookupString761() => Cache[761] ?? DecodeAndCache(761, 72977, 151);
        public static string LookupString762() => Cache[762] ?? DecodeAndCache(762, 73128, 179);
        /// <summary>
        /// 249 ranks third, below only 261 and 256. 73128 + 179 = 73307 leads in, and 73307 + 249 =
        /// 73556 leads out to LookupString764, which passes only 45.
        /// </summary>
        public static string LookupString763() => Cache[763] ?? DecodeAndCache(763, 73307, 249);
        public static string LookupString764() => Cache[764] ?? DecodeAndCache(764, 73556, 45);
        public static string LookupString765() => Cache[765] ?? DecodeAndCache(765, 73601, 90);
        public static string LookupString766() => Cache[766] ?? DecodeAndCache(766, 73691, 149);
        public static string LookupString767() => Cache[767] ?? DecodeAndCache(767, 73840, 158);
        public static string LookupString768() => Cache[768] ?? DecodeAndCache(768, 73998, 97);
        public static string LookupString769() => Cache[769] ?? DecodeAndCache(769, 74095, 72);
        public static string LookupString770() => Cache[770] ?? DecodeAndCache(770, 74167, 73);
        public static string LookupString771() => Cache[771] ?? DecodeAndCache(771, 74240, 77);
        public static string LookupString772() => Cache[772] ?? DecodeAndCache(772, 74317, 52);
        public static string LookupString773() => Cache[773] ?? DecodeAndCache(773, 74369, 64);
        public static string LookupString774() => Cache[774] ?? DecodeAndCache(774, 74433, 65);
        public static string LookupString775() => Cache[775] ?? DecodeAndCache(775, 74498, 61);
        public static string LookupString776() => Cache[776] ?? DecodeAndCache(776, 74559, 76);
        public static string LookupString777() => Cache[777] ?? DecodeAndCache(777, 74635, 107);
        public static string LookupString778() => Cache[778] ?? DecodeAndCache(778, 74742, 89);
        public static string LookupString779() => Cache[779] ?? DecodeAndCache(779, 74831, 53);
        public static string LookupString780() => Cache[780] ?? DecodeAndCache(780, 74884, 104);
        public static string LookupString781() => Cache[781] ?? DecodeAndCache(781, 74988, 75);
        public static string LookupString782() => Cache[782] ?? DecodeAndCache(782, 75063, 133);
        public static string LookupString783() => Cache[783] ?? DecodeAndCache(783, 75196, 148);
        public static string LookupString784() => Cache[784] ?? DecodeAndCache(784, 75344, 54);
        public static string LookupString785() => Cache[785] ?? DecodeAndCache(785, 75398, 44);
        public static string LookupString786() => Cache[786] ?? DecodeAndCache(786, 75442, 54);
        public static string LookupString787() => Cache[787] ?? DecodeAndCache(787, 75496, 89);
        public static string LookupString788() => Cache[788] ?? DecodeAndCache(788, 75585, 101);
        public static string LookupString789() => Cache[789] ?? DecodeAndCache(789, 75686, 97);
        public static string LookupString790() => Cache[790] ?? DecodeAndCache(790, 75783, 69);
        public static string LookupString791() => Cache[791] ?? DecodeAndCache(791, 75852, 95);
        public static string LookupString792() => Cache[792] ?? DecodeAndCache(792, 75947, 85);
        public static string LookupString793() => Cache[793] ?? DecodeAndCache(793, 76032, 84);
        public static string LookupString794() => Cache[794] ?? DecodeAndCache(794, 76116, 96);
        public static string LookupString795() => Cache[795] ?? DecodeAndCache(795, 76212, 115);
        public static string LookupString796() => Cache[796] ?? DecodeAndCache(796, 76327, 95);
        public static string LookupString797() => Cache[797] ?? DecodeAndCache(797, 76422, 101);
        public static string LookupString798() => Cache[798] ?? DecodeAndCache(798, 76523, 99);
        public static string LookupString799() => Cache[799] ?? DecodeAndCache(799, 76622, 70);
        /// <summary>
        /// The 200 methods from 600 to 799 sum to 76692 − 54955 = 21737, about 109 each. That is
        /// slightly larger on average than the 423 to 599 block.
        /// </summary>
        public static string LookupString800() => Cache[800] ?? DecodeAndCache(800, 76692, 111);
        public static string LookupString801() => Cache[801] ?? DecodeAndCache(801, 76803, 86);
        public static string LookupString802() => Cache[802] ?? DecodeAndCache(802, 76889, 76);
        public static string LookupString803() => Cache[803] ?? DecodeAndCache(803, 76965, 97);
        public static string LookupString804() => Cache[804] ?? DecodeAndCache(804, 77062, 95);
        public static string LookupString805() => Cache[805] ?? DecodeAndCache(805, 77157, 78);
        public static string LookupString806() => Cache[806] ?? DecodeAndCache(806, 77235, 81);
        public static string LookupString807() => Cache[807] ?? DecodeAndCache(807, 77316, 96);
        public static string LookupString808() => Cache[808] ?? DecodeAndCache(808, 77412, 101);
        public static string LookupString809() => Cache[809] ?? DecodeAndCache(809, 77513, 97);
        public static string LookupString810() => Cache[810] ?? DecodeAndCache(810, 77610, 69);
        public static string LookupString811() => Cache[811] ?? DecodeAndCache(811, 77679, 104);
        public static string LookupString812() => Cache[812] ?? DecodeAndCache(812, 77783, 58);
        public static string LookupString813() => Cache[813] ?? DecodeAndCache(813, 77841, 104);
        public static string LookupString814() => Cache[814] ?? DecodeAndCache(814, 77945, 52);
        public static string LookupString815() => Cache[815] ?? DecodeAndCache(815, 77997, 95);
        public static string LookupString816() => Cache[816] ?? DecodeAndCache(816, 78092, 122);
        public static string LookupString817() => Cache[817] ?? DecodeAndCache(817, 78214, 82);
        public static string LookupString818() => Cache[818] ?? DecodeAndCache(818, 78296, 108);
        public static string LookupString819() => Cache[819] ?? DecodeAndCache(819, 78404, 75);
        public static string LookupString820() => Cache[820] ?? DecodeAndCache(820, 78479, 95);
        public static string LookupString821() => Cache[821] ?? DecodeAndCache(821, 78574, 53);
        /// <summary>
        /// From here to the end, the third literals stay between 64 and 123. 78627 + 97 = 78724 is
        /// the second literal of LookupString823.
        /// </summary>
        public static string LookupString822() => Cache[822] ?? DecodeAndCache(822, 78627, 97);
        public static string LookupString823() => Cache[823] ?? DecodeAndCache(823, 78724, 121);
        public static string LookupString824() => Cache[824] ?? DecodeAndCache(824, 78845, 82);
        public static string LookupString825() => Cache[825] ?? DecodeAndCache(825, 78927, 98);
        public static string LookupString826() => Cache[826] ?? DecodeAndCache(826, 79025, 64);
        public static string LookupString827() => Cache[827] ?? DecodeAndCache(827, 79089, 98);
        public static string LookupString828() => Cache[828] ?? DecodeAndCache(828, 79187, 95);
        public static string LookupString829() => Cache[829] ?? DecodeAndCache(829, 79282, 113);
        public static string LookupString830() => Cache[830] ?? DecodeAndCache(830, 79395, 99);
        public static string LookupString831() => Cache[831] ?? DecodeAndCache(831, 79494, 123);
        public static string LookupString832() => Cache[832] ?? DecodeAndCache(832, 79617, 86);
        public static string LookupString833() => Cache[833] ?? DecodeAndCache(833, 79703, 109);
        public static string LookupString834() => Cache[834] ?? DecodeAndCache(834, 79812, 103);
        public static string LookupString835() => Cache[835] ?? DecodeAndCache(835, 79915, 89);
        public static string LookupString836() => Cache[836] ?? DecodeAndCache(836, 80004, 101);
        public static string LookupString837() => Cache[837] ?? DecodeAndCache(837, 80105, 103);
        public static string LookupString838() => Cache[838] ?? DecodeAndCache(838, 80208, 116);
        public static string LookupString839() => Cache[839] ?? DecodeAndCache(839, 80324, 77);
        public static string LookupString840() => Cache[840] ?? DecodeAndCache(840, 80401, 80);
        public static string LookupString841() => Cache[841] ?? DecodeAndCache(841, 80481, 95);
        public static string LookupString842() => Cache[842] ?? DecodeAndCache(842, 80576, 80);
        public static string LookupString843() => Cache[843] ?? DecodeAndCache(843, 80656, 67);
        /// <summary>
        /// Last link: 80656 + 67 = 80723 starts this call, and 80723 + 87 = 80810 is where the
        /// chain ends. The third literals of all 422 methods therefore sum to 80810 − 37616 =
        /// 43194. Cache must accept every index up to 844, because each method indexes it directly
        /// before any null test.
        /// </summary>
        public static string LookupString844() => Cache[844] ?? DecodeAndCache(844, 80723, 87);
    }
}
