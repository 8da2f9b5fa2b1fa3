/*
 * Each public getter returns a string for its own fixed number, from 3618 through 4008, by first
 * reading the shared Cache at that number and, only when that slot is null, calling DecodeAndCache
 * with three constants: the same number, a start position and a length. Across this range the
 * spans sit back to back: each start equals the previous start plus the previous length, so the
 * 391 getters cover positions 238116 up to 254890, a stretch of 16774. The getters share no state
 * besides Cache and DecodeAndCache. No getter depends on another having run first.
 */
namespace App.Resources2;

#nullable disable
internal partial class StringTable
{
  /// <summary>
  /// The null-coalescing operator evaluates its right side only when the left is null. So
  /// DecodeAndCache(3618, 238116, 31) runs only when Cache[3618] is null, and any non-null value
  /// already in that slot is returned as it stands. The getter takes no arguments, so a caller
  /// cannot pair a number with the wrong span; the pairing lives entirely in these constants.
  /// </summary>
  public static string GetString3618() => StringTable.Cache[3618] ?? StringTable.DecodeAndCache(3618, 238116, 31);

  /// <summary>
  /// The start here follows from the entry above: 238116 + 31 = 238147. Moving or resizing the 3618
  /// span without updating this start would make the two spans overlap or leave a gap between them.
  /// </summary>
  public static string GetString3619() => StringTable.Cache[3619] ?? StringTable.DecodeAndCache(3619, 238147, 31);

  /// <summary>
  /// The start again chains from the previous entry: 238147 + 31 = 238178. This span's length of 52
  /// sets where 3621 begins: 238178 + 52 = 238230.
  /// </summary>
  public static string GetString3620() => StringTable.Cache[3620] ?? StringTable.DecodeAndCache(3620, 238178, 52);

  /// <summary>
  /// The first argument repeats the Cache index, 3621. If only one of the two were edited, the
  /// lookup would read one slot while DecodeAndCache received the other number. Keep both equal to
  /// the number in the method name, as every getter here does.
  /// </summary>
  public static string GetString3621() => StringTable.Cache[3621] ?? StringTable.DecodeAndCache(3621, 238230, 13);

  /// <summary>
  /// Worked chain: 238230 + 13 = 238243, so the 13-long span of 3621 ends exactly where this one
  /// starts. Changing that 13 would shift this start and every start below it by the same amount.
  /// </summary>
  public static string GetString3622() => StringTable.Cache[3622] ?? StringTable.DecodeAndCache(3622, 238243, 42);

  public static string GetString3623() => StringTable.Cache[3623] ?? StringTable.DecodeAndCache(3623, 238285, 17);

  /// <summary>
  /// Two neighbours show the pattern: 3623 starts at 238285 with length 17, which gives 238302
  /// here. This span's length of 41 then places 3625 at 238343.
  /// </summary>
  public static string GetString3624() => StringTable.Cache[3624] ?? StringTable.DecodeAndCache(3624, 238302, 41);

  public static string GetString3625() => StringTable.Cache[3625] ?? StringTable.DecodeAndCache(3625, 238343, 55);

  public static string GetString3626() => StringTable.Cache[3626] ?? StringTable.DecodeAndCache(3626, 238398, 23);

  /// <summary>
  /// With #nullable disable in force, the compiler neither warns nor annotates when a null string
  /// comes back. If Cache[3627] is null and DecodeAndCache also returns null, the caller receives
  /// null without any compile-time signal.
  /// </summary>
  public static string GetString3627() => StringTable.Cache[3627] ?? StringTable.DecodeAndCache(3627, 238421, 41);

  public static string GetString3628() => StringTable.Cache[3628] ?? StringTable.DecodeAndCache(3628, 238462, 23);

  public static string GetString3629() => StringTable.Cache[3629] ?? StringTable.DecodeAndCache(3629, 238485, 39);

  public static string GetString3630() => StringTable.Cache[3630] ?? StringTable.DecodeAndCache(3630, 238524, 23);

  /// <summary>
  /// Lengths vary freely from entry to entry. This one is 54 and the next is 16, and 238547 + 54 =
  /// 238601 is where 3632 begins. Nothing here requires spans to share a size or to fall on any
  /// alignment.
  /// </summary>
  public static string GetString3631() => StringTable.Cache[3631] ?? StringTable.DecodeAndCache(3631, 238547, 54);

  public static string GetString3632() => StringTable.Cache[3632] ?? StringTable.DecodeAndCache(3632, 238601, 16);

  /// <summary>
  /// The 60-long span starting at 238617 ends at 238677, which is the start passed for 3634 on the
  /// next getter.
  /// </summary>
  public static string GetString3633() => StringTable.Cache[3633] ?? StringTable.DecodeAndCache(3633, 238617, 60);

  public static string GetString3634() => StringTable.Cache[3634] ?? StringTable.DecodeAndCache(3634, 238677, 12);

  public static string GetString3635() => StringTable.Cache[3635] ?? StringTable.DecodeAndCache(3635, 238689, 31);

  public static string GetString3636() => StringTable.Cache[3636] ?? StringTable.DecodeAndCache(3636, 238720, 21);

  /// <summary>
  /// Nothing here takes a lock. If two threads reach a null Cache[3637] together, both may call
  /// DecodeAndCache(3637, 241…) is not what happens here; rather each evaluates the right side with
  /// the same constants 3637, 238741 and 35, and each gets whatever its own call returns.
  /// </summary>
  public static string GetString3637() => StringTable.Cache[3637] ?? StringTable.DecodeAndCache(3637, 238741, 35);

  public static string GetString3638() => StringTable.Cache[3638] ?? StringTable.DecodeAndCache(3638, 238776, 20);

  public static string GetString3639() => StringTable.Cache[3639] ?? StringTable.DecodeAndCache(3639, 238796, 49);

  public static string GetString3640() => StringTable.Cache[3640] ?? StringTable.DecodeAndCache(3640, 238845, 43);

  public static string GetString3641() => StringTable.Cache[3641] ?? StringTable.DecodeAndCache(3641, 238888, 38);

  public static string GetString3642() => StringTable.Cache[3642] ?? StringTable.DecodeAndCache(3642, 238926, 12);

  /// <summary>
  /// A longer span: 109 from 238938, so 3644 starts at 239047. A large length here only pushes
  /// later starts further out; no other getter has to change as long as this chain stays intact.
  /// </summary>
  public static string GetString3643() => StringTable.Cache[3643] ?? StringTable.DecodeAndCache(3643, 238938, 109);

  public static string GetString3644() => StringTable.Cache[3644] ?? StringTable.DecodeAndCache(3644, 239047, 24);

  public static string GetString3645() => StringTable.Cache[3645] ?? StringTable.DecodeAndCache(3645, 239071, 79);

  public static string GetString3646() => StringTable.Cache[3646] ?? StringTable.DecodeAndCache(3646, 239150, 31);

  public static string GetString3647() => StringTable.Cache[3647] ?? StringTable.DecodeAndCache(3647, 239181, 37);

  public static string GetString3648() => StringTable.Cache[3648] ?? StringTable.DecodeAndCache(3648, 239218, 33);

  public static string GetString3649() => StringTable.Cache[3649] ?? StringTable.DecodeAndCache(3649, 239251, 57);

  /// <summary>
  /// The 94-long span runs from 239308 to 239402, the start given to 3651. A check while editing:
  /// the next start minus this start should equal 94.
  /// </summary>
  public static string GetString3650() => StringTable.Cache[3650] ?? StringTable.DecodeAndCache(3650, 239308, 94);

  public static string GetString3651() => StringTable.Cache[3651] ?? StringTable.DecodeAndCache(3651, 239402, 17);

  public static string GetString3652() => StringTable.Cache[3652] ?? StringTable.DecodeAndCache(3652, 239419, 33);

  public static string GetString3653() => StringTable.Cache[3653] ?? StringTable.DecodeAndCache(3653, 239452, 20);

  public static string GetString3654() => StringTable.Cache[3654] ?? StringTable.DecodeAndCache(3654, 239472, 49);

  public static string GetString3655() => StringTable.Cache[3655] ?? StringTable.DecodeAndCache(3655, 239521, 18);

  public static string GetString3656() => StringTable.Cache[3656] ?? StringTable.DecodeAndCache(3656, 239539, 58);

  public static string GetString3657() => StringTable.Cache[3657] ?? StringTable.DecodeAndCache(3657, 239597, 26);

  public static string GetString3658() => StringTable.Cache[3658] ?? StringTable.DecodeAndCache(3658, 239623, 44);

  public static string GetString3659() => StringTable.Cache[3659] ?? StringTable.DecodeAndCache(3659, 239667, 22);

  public static string GetString3660() => StringTable.Cache[3660] ?? StringTable.DecodeAndCache(3660, 239689, 67);

  public static string GetString3661() => StringTable.Cache[3661] ?? StringTable.DecodeAndCache(3661, 239756, 20);

  public static string GetString3662() => StringTable.Cache[3662] ?? StringTable.DecodeAndCache(3662, 239776, 63);

  public static string GetString3663() => StringTable.Cache[3663] ?? StringTable.DecodeAndCache(3663, 239839, 21);

  public static string GetString3664() => StringTable.Cache[3664] ?? StringTable.DecodeAndCache(3664, 239860, 55);

  /// <summary>
  /// Length 108 from 239915 ends at 240023, where 3666 begins. The start column grows monotonically
  /// because every length in this range is positive.
  /// </summary>
  public static string GetString3665() => StringTable.Cache[3665] ?? StringTable.DecodeAndCache(3665, 239915, 108);

  public static string GetString3666() => StringTable.Cache[3666] ?? StringTable.DecodeAndCache(3666, 240023, 73);

  public static string GetString3667() => StringTable.Cache[3667] ?? StringTable.DecodeAndCache(3667, 240096, 25);

  public static string GetString3668() => StringTable.Cache[3668] ?? StringTable.DecodeAndCache(3668, 240121, 50);

  public static string GetString3669() => StringTable.Cache[3669] ?? StringTable.DecodeAndCache(3669, 240171, 23);

  /// <summary>
  /// Chain check across a long span: 240194 + 98 = 240292, which matches the start of 3671.
  /// </summary>
  public static string GetString3670() => StringTable.Cache[3670] ?? StringTable.DecodeAndCache(3670, 240194, 98);

  public static string GetString3671() => StringTable.Cache[3671] ?? StringTable.DecodeAndCache(3671, 240292, 72);

  public static string GetString3672() => StringTable.Cache[3672] ?? StringTable.DecodeAndCache(3672, 240364, 19);

  public static string GetString3673() => StringTable.Cache[3673] ?? StringTable.DecodeAndCache(3673, 240383, 75);

  public static string GetString3674() => StringTable.Cache[3674] ?? StringTable.DecodeAndCache(3674, 240458, 16);

  public static string GetString3675() => StringTable.Cache[3675] ?? StringTable.DecodeAndCache(3675, 240474, 42);

  public static string GetString3676() => StringTable.Cache[3676] ?? StringTable.DecodeAndCache(3676, 240516, 66);

  public static string GetString3677() => StringTable.Cache[3677] ?? StringTable.DecodeAndCache(3677, 240582, 49);

  public static string GetString3678() => StringTable.Cache[3678] ?? StringTable.DecodeAndCache(3678, 240631, 31);

  public static string GetString3679() => StringTable.Cache[3679] ?? StringTable.DecodeAndCache(3679, 240662, 72);

  public static string GetString3680() => StringTable.Cache[3680] ?? StringTable.DecodeAndCache(3680, 240734, 19);

  public static string GetString3681() => StringTable.Cache[3681] ?? StringTable.DecodeAndCache(3681, 240753, 61);

  public static string GetString3682() => StringTable.Cache[3682] ?? StringTable.DecodeAndCache(3682, 240814, 23);

  public static string GetString3683() => StringTable.Cache[3683] ?? StringTable.DecodeAndCache(3683, 240837, 64);

  public static string GetString3684() => StringTable.Cache[3684] ?? StringTable.DecodeAndCache(3684, 240901, 27);

  public static string GetString3685() => StringTable.Cache[3685] ?? StringTable.DecodeAndCache(3685, 240928, 78);

  public static string GetString3686() => StringTable.Cache[3686] ?? StringTable.DecodeAndCache(3686, 241006, 28);

  public static string GetString3687() => StringTable.Cache[3687] ?? StringTable.DecodeAndCache(3687, 241034, 50);

  public static string GetString3688() => StringTable.Cache[3688] ?? StringTable.DecodeAndCache(3688, 241084, 51);

  public static string GetString3689() => StringTable.Cache[3689] ?? StringTable.DecodeAndCache(3689, 241135, 64);

  public static string GetString3690() => StringTable.Cache[3690] ?? StringTable.DecodeAndCache(3690, 241199, 19);

  public static string GetString3691() => StringTable.Cache[3691] ?? StringTable.DecodeAndCache(3691, 241218, 40);

  public static string GetString3692() => StringTable.Cache[3692] ?? StringTable.DecodeAndCache(3692, 241258, 20);

  public static string GetString3693() => StringTable.Cache[3693] ?? StringTable.DecodeAndCache(3693, 241278, 27);

  public static string GetString3694() => StringTable.Cache[3694] ?? StringTable.DecodeAndCache(3694, 241305, 23);

  public static string GetString3695() => StringTable.Cache[3695] ?? StringTable.DecodeAndCache(3695, 241328, 44);

  public static string GetString3696() => StringTable.Cache[3696] ?? StringTable.DecodeAndCache(3696, 241372, 29);

  public static string GetString3697() => StringTable.Cache[3697] ?? StringTable.DecodeAndCache(3697, 241401, 55);

  public static string GetString3698() => StringTable.Cache[3698] ?? StringTable.DecodeAndCache(3698, 241456, 18);

  /// <summary>
  /// One of the longer spans in the first half of the range: 124 from 241474 reaches 241598, the
  /// start for 3700.
  /// </summary>
  public static string GetString3699() => StringTable.Cache[3699] ?? StringTable.DecodeAndCache(3699, 241474, 124);

  public static string GetString3700() => StringTable.Cache[3700] ?? StringTable.DecodeAndCache(3700, 241598, 51);

  /// <summary>
  /// Short spans chain the same way: 241649 + 7 = 241656, where 3702 starts. The caching rule is
  /// the same as for long ones, since the ?? test looks only at whether the slot is null.
  /// </summary>
  public static string GetString3701() => StringTable.Cache[3701] ?? StringTable.DecodeAndCache(3701, 241649, 7);

  public static string GetString3702() => StringTable.Cache[3702] ?? StringTable.DecodeAndCache(3702, 241656, 73);

  public static string GetString3703() => StringTable.Cache[3703] ?? StringTable.DecodeAndCache(3703, 241729, 33);

  public static string GetString3704() => StringTable.Cache[3704] ?? StringTable.DecodeAndCache(3704, 241762, 13);

  public static string GetString3705() => StringTable.Cache[3705] ?? StringTable.DecodeAndCache(3705, 241775, 25);

  public static string GetString3706() => StringTable.Cache[3706] ?? StringTable.DecodeAndCache(3706, 241800, 51);

  public static string GetString3707() => StringTable.Cache[3707] ?? StringTable.DecodeAndCache(3707, 241851, 26);

  /// <summary>
  /// The 142-long span from 241877 ends at 242019, where 3709 begins. Inserting a new getter
  /// between existing ones would mean giving it a start inside this chain and shifting every later
  /// start, so appending at the end of the range disturbs nothing.
  /// </summary>
  public static string GetString3708() => StringTable.Cache[3708] ?? StringTable.DecodeAndCache(3708, 241877, 142);

  public static string GetString3709() => StringTable.Cache[3709] ?? StringTable.DecodeAndCache(3709, 242019, 15);

  public static string GetString3710() => StringTable.Cache[3710] ?? StringTable.DecodeAndCache(3710, 242034, 62);

  public static string GetString3711() => StringTable.Cache[3711] ?? StringTable.DecodeAndCache(3711, 242096, 15);

  public static string GetString3712() => StringTable.Cache[3712] ?? StringTable.DecodeAndCache(3712, 242111, 38);

  public static string GetString3713() => StringTable.Cache[3713] ?? StringTable.DecodeAndCache(3713, 242149, 25);

  public static string GetString3714() => StringTable.Cache[3714] ?? StringTable.DecodeAndCache(3714, 242174, 49);

  public static string GetString3715() => StringTable.Cache[3715] ?? StringTable.DecodeAndCache(3715, 242223, 66);

  public static string GetString3716() => StringTable.Cache[3716] ?? StringTable.DecodeAndCache(3716, 242289, 86);

  public static string GetString3717() => StringTable.Cache[3717] ?? StringTable.DecodeAndCache(3717, 242375, 17);

  public static string GetString3718() => StringTable.Cache[3718] ?? StringTable.DecodeAndCache(3718, 242392, 48);

  public static string GetString3719() => StringTable.Cache[3719] ?? StringTable.DecodeAndCache(3719, 242440, 31);

  public static string GetString3720() => StringTable.Cache[3720] ?? StringTable.DecodeAndCache(3720, 242471, 73);

  public static string GetString3721() => StringTable.Cache[3721] ?? StringTable.DecodeAndCache(3721, 242544, 40);

  public static string GetString3722() => StringTable.Cache[3722] ?? StringTable.DecodeAndCache(3722, 242584, 26);

  public static string GetString3723() => StringTable.Cache[3723] ?? StringTable.DecodeAndCache(3723, 242610, 68);

  public static string GetString3724() => StringTable.Cache[3724] ?? StringTable.DecodeAndCache(3724, 242678, 23);

  public static string GetString3725() => StringTable.Cache[3725] ?? StringTable.DecodeAndCache(3725, 242701, 55);

  public static string GetString3726() => StringTable.Cache[3726] ?? StringTable.DecodeAndCache(3726, 242756, 15);

  public static string GetString3727() => StringTable.Cache[3727] ?? StringTable.DecodeAndCache(3727, 242771, 51);

  public static string GetString3728() => StringTable.Cache[3728] ?? StringTable.DecodeAndCache(3728, 242822, 35);

  public static string GetString3729() => StringTable.Cache[3729] ?? StringTable.DecodeAndCache(3729, 242857, 80);

  /// <summary>
  /// 242937 + 106 = 243043 places 3731. Cache slot 3730 and this span are tied only by the
  /// constants written here.
  /// </summary>
  public static string GetString3730() => StringTable.Cache[3730] ?? StringTable.DecodeAndCache(3730, 242937, 106);

  public static string GetString3731() => StringTable.Cache[3731] ?? StringTable.DecodeAndCache(3731, 243043, 47);

  public static string GetString3732() => StringTable.Cache[3732] ?? StringTable.DecodeAndCache(3732, 243090, 14);

  public static string GetString3733() => StringTable.Cache[3733] ?? StringTable.DecodeAndCache(3733, 243104, 42);

  public static string GetString3734() => StringTable.Cache[3734] ?? StringTable.DecodeAndCache(3734, 243146, 34);

  public static string GetString3735() => StringTable.Cache[3735] ?? StringTable.DecodeAndCache(3735, 243180, 65);

  public static string GetString3736() => StringTable.Cache[3736] ?? StringTable.DecodeAndCache(3736, 243245, 21);

  public static string GetString3737() => StringTable.Cache[3737] ?? StringTable.DecodeAndCache(3737, 243266, 36);

  public static string GetString3738() => StringTable.Cache[3738] ?? StringTable.DecodeAndCache(3738, 243302, 23);

  public static string GetString3739() => StringTable.Cache[3739] ?? StringTable.DecodeAndCache(3739, 243325, 37);

  public static string GetString3740() => StringTable.Cache[3740] ?? StringTable.DecodeAndCache(3740, 243362, 16);

  public static string GetString3741() => StringTable.Cache[3741] ?? StringTable.DecodeAndCache(3741, 243378, 56);

  public static string GetString3742() => StringTable.Cache[3742] ?? StringTable.DecodeAndCache(3742, 243434, 57);

  public static string GetString3743() => StringTable.Cache[3743] ?? StringTable.DecodeAndCache(3743, 243491, 23);

  public static string GetString3744() => StringTable.Cache[3744] ?? StringTable.DecodeAndCache(3744, 243514, 48);

  public static string GetString3745() => StringTable.Cache[3745] ?? StringTable.DecodeAndCache(3745, 243562, 13);

  public static string GetString3746() => StringTable.Cache[3746] ?? StringTable.DecodeAndCache(3746, 243575, 48);

  public static string GetString3747() => StringTable.Cache[3747] ?? StringTable.DecodeAndCache(3747, 243623, 40);

  public static string GetString3748() => StringTable.Cache[3748] ?? StringTable.DecodeAndCache(3748, 243663, 81);

  public static string GetString3749() => StringTable.Cache[3749] ?? StringTable.DecodeAndCache(3749, 243744, 39);

  public static string GetString3750() => StringTable.Cache[3750] ?? StringTable.DecodeAndCache(3750, 243783, 86);

  public static string GetString3751() => StringTable.Cache[3751] ?? StringTable.DecodeAndCache(3751, 243869, 32);

  public static string GetString3752() => StringTable.Cache[3752] ?? StringTable.DecodeAndCache(3752, 243901, 62);

  public static string GetString3753() => StringTable.Cache[3753] ?? StringTable.DecodeAndCache(3753, 243963, 43);

  public static string GetString3754() => StringTable.Cache[3754] ?? StringTable.DecodeAndCache(3754, 244006, 23);

  public static string GetString3755() => StringTable.Cache[3755] ?? StringTable.DecodeAndCache(3755, 244029, 53);

  public static string GetString3756() => StringTable.Cache[3756] ?? StringTable.DecodeAndCache(3756, 244082, 35);

  public static string GetString3757() => StringTable.Cache[3757] ?? StringTable.DecodeAndCache(3757, 244117, 30);

  public static string GetString3758() => StringTable.Cache[3758] ?? StringTable.DecodeAndCache(3758, 244147, 49);

  public static string GetString3759() => StringTable.Cache[3759] ?? StringTable.DecodeAndCache(3759, 244196, 39);

  public static string GetString3760() => StringTable.Cache[3760] ?? StringTable.DecodeAndCache(3760, 244235, 92);

  public static string GetString3761() => StringTable.Cache[3761] ?? StringTable.DecodeAndCache(3761, 244327, 41);

  public static string GetString3762() => StringTable.Cache[3762] ?? StringTable.DecodeAndCache(3762, 244368, 17);

  /// <summary>
  /// The tiny spans run 2 then 1: 244385 + 2 = 244387 for 3764, and 244387 + 1 = 244388 for 3765.
  /// Even a one-long span keeps the chain.
  /// </summary>
  public static string GetString3763() => StringTable.Cache[3763] ?? StringTable.DecodeAndCache(3763, 244385, 2);

  /// <summary>
  /// A length of 1 still advances the next start by exactly one, which is why 3765 begins at 244388
  /// and not at 244387.
  /// </summary>
  public static string GetString3764() => StringTable.Cache[3764] ?? StringTable.DecodeAndCache(3764, 244387, 1);

  public static string GetString3765() => StringTable.Cache[3765] ?? StringTable.DecodeAndCache(3765, 244388, 33);

  public static string GetString3766() => StringTable.Cache[3766] ?? StringTable.DecodeAndCache(3766, 244421, 52);

  public static string GetString3767() => StringTable.Cache[3767] ?? StringTable.DecodeAndCache(3767, 244473, 23);

  public static string GetString3768() => StringTable.Cache[3768] ?? StringTable.DecodeAndCache(3768, 244496, 78);

  public static string GetString3769() => StringTable.Cache[3769] ?? StringTable.DecodeAndCache(3769, 244574, 39);

  /// <summary>
  /// A 114-long span from 244613 gives 244727 for 3771. The entries after it return to short
  /// lengths without any change in how they are looked up.
  /// </summary>
  public static string GetString3770() => StringTable.Cache[3770] ?? StringTable.DecodeAndCache(3770, 244613, 114);

  public static string GetString3771() => StringTable.Cache[3771] ?? StringTable.DecodeAndCache(3771, 244727, 20);

  public static string GetString3772() => StringTable.Cache[3772] ?? StringTable.DecodeAndCache(3772, 244747, 27);

  public static string GetString3773() => StringTable.Cache[3773] ?? StringTable.DecodeAndCache(3773, 244774, 30);

  public static string GetString3774() => StringTable.Cache[3774] ?? StringTable.DecodeAndCache(3774, 244804, 15);

  public static string GetString3775() => StringTable.Cache[3775] ?? StringTable.DecodeAndCache(3775, 244819, 28);

  public static string GetString3776() => StringTable.Cache[3776] ?? StringTable.DecodeAndCache(3776, 244847, 27);

  public static string GetString3777() => StringTable.Cache[3777] ?? StringTable.DecodeAndCache(3777, 244874, 19);

  public static string GetString3778() => StringTable.Cache[3778] ?? StringTable.DecodeAndCache(3778, 244893, 17);

  public static string GetString3779() => StringTable.Cache[3779] ?? StringTable.DecodeAndCache(3779, 244910, 13);

  public static string GetString3780() => StringTable.Cache[3780] ?? StringTable.DecodeAndCache(3780, 244923, 15);

  public static string GetString3781() => StringTable.Cache[3781] ?? StringTable.DecodeAndCache(3781, 244938, 21);

  public static string GetString3782() => StringTable.Cache[3782] ?? StringTable.DecodeAndCache(3782, 244959, 27);

  public static string GetString3783() => StringTable.Cache[3783] ?? StringTable.DecodeAndCache(3783, 244986, 21);

  public static string GetString3784() => StringTable.Cache[3784] ?? StringTable.DecodeAndCache(3784, 245007, 19);

  public static string GetString3785() => StringTable.Cache[3785] ?? StringTable.DecodeAndCache(3785, 245026, 7);

  public static string GetString3786() => StringTable.Cache[3786] ?? StringTable.DecodeAndCache(3786, 245033, 13);

  public static string GetString3787() => StringTable.Cache[3787] ?? StringTable.DecodeAndCache(3787, 245046, 21);

  public static string GetString3788() => StringTable.Cache[3788] ?? StringTable.DecodeAndCache(3788, 245067, 28);

  public static string GetString3789() => StringTable.Cache[3789] ?? StringTable.DecodeAndCache(3789, 245095, 22);

  public static string GetString3790() => StringTable.Cache[3790] ?? StringTable.DecodeAndCache(3790, 245117, 26);

  public static string GetString3791() => StringTable.Cache[3791] ?? StringTable.DecodeAndCache(3791, 245143, 20);

  /// <summary>
  /// A run of small lengths begins here: 2, 6, 6, 2 and 4 take the start from 245163 to 245183.
  /// Each getter still checks its own slot, from Cache[3792] to Cache[3796].
  /// </summary>
  public static string GetString3792() => StringTable.Cache[3792] ?? StringTable.DecodeAndCache(3792, 245163, 2);

  public static string GetString3793() => StringTable.Cache[3793] ?? StringTable.DecodeAndCache(3793, 245165, 6);

  public static string GetString3794() => StringTable.Cache[3794] ?? StringTable.DecodeAndCache(3794, 245171, 6);

  public static string GetString3795() => StringTable.Cache[3795] ?? StringTable.DecodeAndCache(3795, 245177, 2);

  /// <summary>
  /// Closing that run: 245179 + 4 = 245183, the start passed for 3797 just below.
  /// </summary>
  public static string GetString3796() => StringTable.Cache[3796] ?? StringTable.DecodeAndCache(3796, 245179, 4);

  public static string GetString3797() => StringTable.Cache[3797] ?? StringTable.DecodeAndCache(3797, 245183, 26);

  public static string GetString3798() => StringTable.Cache[3798] ?? StringTable.DecodeAndCache(3798, 245209, 33);

  public static string GetString3799() => StringTable.Cache[3799] ?? StringTable.DecodeAndCache(3799, 245242, 16);

  public static string GetString3800() => StringTable.Cache[3800] ?? StringTable.DecodeAndCache(3800, 245258, 17);

  public static string GetString3801() => StringTable.Cache[3801] ?? StringTable.DecodeAndCache(3801, 245275, 9);

  public static string GetString3802() => StringTable.Cache[3802] ?? StringTable.DecodeAndCache(3802, 245284, 9);

  public static string GetString3803() => StringTable.Cache[3803] ?? StringTable.DecodeAndCache(3803, 245293, 13);

  public static string GetString3804() => StringTable.Cache[3804] ?? StringTable.DecodeAndCache(3804, 245306, 15);

  public static string GetString3805() => StringTable.Cache[3805] ?? StringTable.DecodeAndCache(3805, 245321, 9);

  public static string GetString3806() => StringTable.Cache[3806] ?? StringTable.DecodeAndCache(3806, 245330, 14);

  public static string GetString3807() => StringTable.Cache[3807] ?? StringTable.DecodeAndCache(3807, 245344, 15);

  public static string GetString3808() => StringTable.Cache[3808] ?? StringTable.DecodeAndCache(3808, 245359, 9);

  public static string GetString3809() => StringTable.Cache[3809] ?? StringTable.DecodeAndCache(3809, 245368, 22);

  public static string GetString3810() => StringTable.Cache[3810] ?? StringTable.DecodeAndCache(3810, 245390, 25);

  public static string GetString3811() => StringTable.Cache[3811] ?? StringTable.DecodeAndCache(3811, 245415, 9);

  public static string GetString3812() => StringTable.Cache[3812] ?? StringTable.DecodeAndCache(3812, 245424, 18);

  public static string GetString3813() => StringTable.Cache[3813] ?? StringTable.DecodeAndCache(3813, 245442, 19);

  public static string GetString3814() => StringTable.Cache[3814] ?? StringTable.DecodeAndCache(3814, 245461, 11);

  public static string GetString3815() => StringTable.Cache[3815] ?? StringTable.DecodeAndCache(3815, 245472, 7);

  public static string GetString3816() => StringTable.Cache[3816] ?? StringTable.DecodeAndCache(3816, 245479, 52);

  public static string GetString3817() => StringTable.Cache[3817] ?? StringTable.DecodeAndCache(3817, 245531, 9);

  public static string GetString3818() => StringTable.Cache[3818] ?? StringTable.DecodeAndCache(3818, 245540, 13);

  public static string GetString3819() => StringTable.Cache[3819] ?? StringTable.DecodeAndCache(3819, 245553, 6);

  public static string GetString3820() => StringTable.Cache[3820] ?? StringTable.DecodeAndCache(3820, 245559, 28);

  public static string GetString3821() => StringTable.Cache[3821] ?? StringTable.DecodeAndCache(3821, 245587, 23);

  public static string GetString3822() => StringTable.Cache[3822] ?? StringTable.DecodeAndCache(3822, 245610, 19);

  public static string GetString3823() => StringTable.Cache[3823] ?? StringTable.DecodeAndCache(3823, 245629, 23);

  public static string GetString3824() => StringTable.Cache[3824] ?? StringTable.DecodeAndCache(3824, 245652, 23);

  /// <summary>
  /// 245675 + 110 = 245785 for 3826. Long and short spans mix through this section with no ordering
  /// by size.
  /// </summary>
  public static string GetString3825() => StringTable.Cache[3825] ?? StringTable.DecodeAndCache(3825, 245675, 110);

  public static string GetString3826() => StringTable.Cache[3826] ?? StringTable.DecodeAndCache(3826, 245785, 33);

  public static string GetString3827() => StringTable.Cache[3827] ?? StringTable.DecodeAndCache(3827, 245818, 5);

  public static string GetString3828() => StringTable.Cache[3828] ?? StringTable.DecodeAndCache(3828, 245823, 33);

  public static string GetString3829() => StringTable.Cache[3829] ?? StringTable.DecodeAndCache(3829, 245856, 74);

  public static string GetString3830() => StringTable.Cache[3830] ?? StringTable.DecodeAndCache(3830, 245930, 11);

  public static string GetString3831() => StringTable.Cache[3831] ?? StringTable.DecodeAndCache(3831, 245941, 18);

  /// <summary>
  /// Length 3 from 245959 ends at 245962, the start of 3833. Only the ordering by number is fixed,
  /// not any pattern in the lengths.
  /// </summary>
  public static string GetString3832() => StringTable.Cache[3832] ?? StringTable.DecodeAndCache(3832, 245959, 3);

  public static string GetString3833() => StringTable.Cache[3833] ?? StringTable.DecodeAndCache(3833, 245962, 6);

  public static string GetString3834() => StringTable.Cache[3834] ?? StringTable.DecodeAndCache(3834, 245968, 15);

  public static string GetString3835() => StringTable.Cache[3835] ?? StringTable.DecodeAndCache(3835, 245983, 12);

  public static string GetString3836() => StringTable.Cache[3836] ?? StringTable.DecodeAndCache(3836, 245995, 16);

  public static string GetString3837() => StringTable.Cache[3837] ?? StringTable.DecodeAndCache(3837, 246011, 11);

  public static string GetString3838() => StringTable.Cache[3838] ?? StringTable.DecodeAndCache(3838, 246022, 13);

  public static string GetString3839() => StringTable.Cache[3839] ?? StringTable.DecodeAndCache(3839, 246035, 8);

  public static string GetString3840() => StringTable.Cache[3840] ?? StringTable.DecodeAndCache(3840, 246043, 8);

  public static string GetString3841() => StringTable.Cache[3841] ?? StringTable.DecodeAndCache(3841, 246051, 7);

  public static string GetString3842() => StringTable.Cache[3842] ?? StringTable.DecodeAndCache(3842, 246058, 11);

  /// <summary>
  /// A 2-long span at 246069 is followed by a 40-long one for 3844 starting at 246071. The jump in
  /// length does not change the lookup for either slot.
  /// </summary>
  public static string GetString3843() => StringTable.Cache[3843] ?? StringTable.DecodeAndCache(3843, 246069, 2);

  public static string GetString3844() => StringTable.Cache[3844] ?? StringTable.DecodeAndCache(3844, 246071, 40);

  public static string GetString3845() => StringTable.Cache[3845] ?? StringTable.DecodeAndCache(3845, 246111, 18);

  public static string GetString3846() => StringTable.Cache[3846] ?? StringTable.DecodeAndCache(3846, 246129, 13);

  public static string GetString3847() => StringTable.Cache[3847] ?? StringTable.DecodeAndCache(3847, 246142, 4);

  public static string GetString3848() => StringTable.Cache[3848] ?? StringTable.DecodeAndCache(3848, 246146, 11);

  public static string GetString3849() => StringTable.Cache[3849] ?? StringTable.DecodeAndCache(3849, 246157, 4);

  public static string GetString3850() => StringTable.Cache[3850] ?? StringTable.DecodeAndCache(3850, 246161, 9);

  public static string GetString3851() => StringTable.Cache[3851] ?? StringTable.DecodeAndCache(3851, 246170, 14);

  public static string GetString3852() => StringTable.Cache[3852] ?? StringTable.DecodeAndCache(3852, 246184, 14);

  public static string GetString3853() => StringTable.Cache[3853] ?? StringTable.DecodeAndCache(3853, 246198, 23);

  public static string GetString3854() => StringTable.Cache[3854] ?? StringTable.DecodeAndCache(3854, 246221, 4);

  public static string GetString3855() => StringTable.Cache[3855] ?? StringTable.DecodeAndCache(3855, 246225, 10);

  public static string GetString3856() => StringTable.Cache[3856] ?? StringTable.DecodeAndCache(3856, 246235, 28);

  public static string GetString3857() => StringTable.Cache[3857] ?? StringTable.DecodeAndCache(3857, 246263, 38);

  /// <summary>
  /// Two large spans in a row: 192 from 246301 reaches 246493, and 3859 then runs 243 to 246736.
  /// </summary>
  public static string GetString3858() => StringTable.Cache[3858] ?? StringTable.DecodeAndCache(3858, 246301, 192);

  /// <summary>
  /// 246493 + 243 = 246736, the start passed for 3860, whose own length is only 3.
  /// </summary>
  public static string GetString3859() => StringTable.Cache[3859] ?? StringTable.DecodeAndCache(3859, 246493, 243);

  public static string GetString3860() => StringTable.Cache[3860] ?? StringTable.DecodeAndCache(3860, 246736, 3);

  public static string GetString3861() => StringTable.Cache[3861] ?? StringTable.DecodeAndCache(3861, 246739, 6);

  public static string GetString3862() => StringTable.Cache[3862] ?? StringTable.DecodeAndCache(3862, 246745, 4);

  public static string GetString3863() => StringTable.Cache[3863] ?? StringTable.DecodeAndCache(3863, 246749, 66);

  /// <summary>
  /// 246815 + 145 = 246960 for 3865. When DecodeAndCache runs, it receives all three values at
  /// once, so the span is never derived at run time from neighbouring entries.
  /// </summary>
  public static string GetString3864() => StringTable.Cache[3864] ?? StringTable.DecodeAndCache(3864, 246815, 145);

  public static string GetString3865() => StringTable.Cache[3865] ?? StringTable.DecodeAndCache(3865, 246960, 33);

  public static string GetString3866() => StringTable.Cache[3866] ?? StringTable.DecodeAndCache(3866, 246993, 40);

  public static string GetString3867() => StringTable.Cache[3867] ?? StringTable.DecodeAndCache(3867, 247033, 88);

  public static string GetString3868() => StringTable.Cache[3868] ?? StringTable.DecodeAndCache(3868, 247121, 114);

  public static string GetString3869() => StringTable.Cache[3869] ?? StringTable.DecodeAndCache(3869, 247235, 51);

  public static string GetString3870() => StringTable.Cache[3870] ?? StringTable.DecodeAndCache(3870, 247286, 68);

  public static string GetString3871() => StringTable.Cache[3871] ?? StringTable.DecodeAndCache(3871, 247354, 5);

  public static string GetString3872() => StringTable.Cache[3872] ?? StringTable.DecodeAndCache(3872, 247359, 12);

  public static string GetString3873() => StringTable.Cache[3873] ?? StringTable.DecodeAndCache(3873, 247371, 14);

  public static string GetString3874() => StringTable.Cache[3874] ?? StringTable.DecodeAndCache(3874, 247385, 64);

  public static string GetString3875() => StringTable.Cache[3875] ?? StringTable.DecodeAndCache(3875, 247449, 84);

  public static string GetString3876() => StringTable.Cache[3876] ?? StringTable.DecodeAndCache(3876, 247533, 72);

  public static string GetString3877() => StringTable.Cache[3877] ?? StringTable.DecodeAndCache(3877, 247605, 94);

  public static string GetString3878() => StringTable.Cache[3878] ?? StringTable.DecodeAndCache(3878, 247699, 56);

  public static string GetString3879() => StringTable.Cache[3879] ?? StringTable.DecodeAndCache(3879, 247755, 72);

  /// <summary>
  /// A 262-long span from 247827 ends at 248089, the start of 3881. Shortening it by one would need
  /// 3881 and every later start lowered by one.
  /// </summary>
  public static string GetString3880() => StringTable.Cache[3880] ?? StringTable.DecodeAndCache(3880, 247827, 262);

  public static string GetString3881() => StringTable.Cache[3881] ?? StringTable.DecodeAndCache(3881, 248089, 75);

  public static string GetString3882() => StringTable.Cache[3882] ?? StringTable.DecodeAndCache(3882, 248164, 19);

  public static string GetString3883() => StringTable.Cache[3883] ?? StringTable.DecodeAndCache(3883, 248183, 40);

  public static string GetString3884() => StringTable.Cache[3884] ?? StringTable.DecodeAndCache(3884, 248223, 13);

  public static string GetString3885() => StringTable.Cache[3885] ?? StringTable.DecodeAndCache(3885, 248236, 40);

  public static string GetString3886() => StringTable.Cache[3886] ?? StringTable.DecodeAndCache(3886, 248276, 21);

  public static string GetString3887() => StringTable.Cache[3887] ?? StringTable.DecodeAndCache(3887, 248297, 26);

  public static string GetString3888() => StringTable.Cache[3888] ?? StringTable.DecodeAndCache(3888, 248323, 112);

  public static string GetString3889() => StringTable.Cache[3889] ?? StringTable.DecodeAndCache(3889, 248435, 5);

  public static string GetString3890() => StringTable.Cache[3890] ?? StringTable.DecodeAndCache(3890, 248440, 32);

  public static string GetString3891() => StringTable.Cache[3891] ?? StringTable.DecodeAndCache(3891, 248472, 6);

  /// <summary>
  /// Spans of 168, 170, 169 and 168 alternate with short ones here. For example, 248478 + 168 =
  /// 248646 places 3893.
  /// </summary>
  public static string GetString3892() => StringTable.Cache[3892] ?? StringTable.DecodeAndCache(3892, 248478, 168);

  public static string GetString3893() => StringTable.Cache[3893] ?? StringTable.DecodeAndCache(3893, 248646, 30);

  public static string GetString3894() => StringTable.Cache[3894] ?? StringTable.DecodeAndCache(3894, 248676, 170);

  public static string GetString3895() => StringTable.Cache[3895] ?? StringTable.DecodeAndCache(3895, 248846, 29);

  public static string GetString3896() => StringTable.Cache[3896] ?? StringTable.DecodeAndCache(3896, 248875, 169);

  public static string GetString3897() => StringTable.Cache[3897] ?? StringTable.DecodeAndCache(3897, 249044, 28);

  public static string GetString3898() => StringTable.Cache[3898] ?? StringTable.DecodeAndCache(3898, 249072, 168);

  public static string GetString3899() => StringTable.Cache[3899] ?? StringTable.DecodeAndCache(3899, 249240, 10);

  /// <summary>
  /// The longest span in this range: 612 from 249250, ending at 249862, where 3901 begins. Its cost
  /// falls only on the first call that finds Cache[3900] null.
  /// </summary>
  public static string GetString3900() => StringTable.Cache[3900] ?? StringTable.DecodeAndCache(3900, 249250, 612);

  public static string GetString3901() => StringTable.Cache[3901] ?? StringTable.DecodeAndCache(3901, 249862, 160);

  /// <summary>
  /// 250022 + 457 = 250479 for 3903. The spans before and after follow the same back-to-back rule:
  /// 160 before this one and 88 after.
  /// </summary>
  public static string GetString3902() => StringTable.Cache[3902] ?? StringTable.DecodeAndCache(3902, 250022, 457);

  public static string GetString3903() => StringTable.Cache[3903] ?? StringTable.DecodeAndCache(3903, 250479, 88);

  public static string GetString3904() => StringTable.Cache[3904] ?? StringTable.DecodeAndCache(3904, 250567, 267);

  /// <summary>
  /// 250834 + 271 = 251105, start of 3906; the preceding 267 span ends at 250834.
  /// </summary>
  public static string GetString3905() => StringTable.Cache[3905] ?? StringTable.DecodeAndCache(3905, 250834, 271);

  public static string GetString3906() => StringTable.Cache[3906] ?? StringTable.DecodeAndCache(3906, 251105, 64);

  public static string GetString3907() => StringTable.Cache[3907] ?? StringTable.DecodeAndCache(3907, 251169, 94);

  public static string GetString3908() => StringTable.Cache[3908] ?? StringTable.DecodeAndCache(3908, 251263, 35);

  public static string GetString3909() => StringTable.Cache[3909] ?? StringTable.DecodeAndCache(3909, 251298, 16);

  public static string GetString3910() => StringTable.Cache[3910] ?? StringTable.DecodeAndCache(3910, 251314, 42);

  public static string GetString3911() => StringTable.Cache[3911] ?? StringTable.DecodeAndCache(3911, 251356, 48);

  /// <summary>
  /// A 364-long span from 251404 ends at 251768, where 3913 starts with length 12.
  /// </summary>
  public static string GetString3912() => StringTable.Cache[3912] ?? StringTable.DecodeAndCache(3912, 251404, 364);

  public static string GetString3913() => StringTable.Cache[3913] ?? StringTable.DecodeAndCache(3913, 251768, 12);

  public static string GetString3914() => StringTable.Cache[3914] ?? StringTable.DecodeAndCache(3914, 251780, 90);

  public static string GetString3915() => StringTable.Cache[3915] ?? StringTable.DecodeAndCache(3915, 251870, 86);

  public static string GetString3916() => StringTable.Cache[3916] ?? StringTable.DecodeAndCache(3916, 251956, 54);

  /// <summary>
  /// 252010 + 234 = 252244, then 179 more reaches 252423 for 3919. Large spans cluster between 3900
  /// and 3925 but still chain like the rest.
  /// </summary>
  public static string GetString3917() => StringTable.Cache[3917] ?? StringTable.DecodeAndCache(3917, 252010, 234);

  public static string GetString3918() => StringTable.Cache[3918] ?? StringTable.DecodeAndCache(3918, 252244, 179);

  public static string GetString3919() => StringTable.Cache[3919] ?? StringTable.DecodeAndCache(3919, 252423, 81);

  public static string GetString3920() => StringTable.Cache[3920] ?? StringTable.DecodeAndCache(3920, 252504, 7);

  public static string GetString3921() => StringTable.Cache[3921] ?? StringTable.DecodeAndCache(3921, 252511, 104);

  public static string GetString3922() => StringTable.Cache[3922] ?? StringTable.DecodeAndCache(3922, 252615, 102);

  public static string GetString3923() => StringTable.Cache[3923] ?? StringTable.DecodeAndCache(3923, 252717, 39);

  /// <summary>
  /// 252756 + 183 = 252939, the start of 3925. Any slot in Cache that already holds a non-null
  /// string skips DecodeAndCache no matter how large its span is.
  /// </summary>
  public static string GetString3924() => StringTable.Cache[3924] ?? StringTable.DecodeAndCache(3924, 252756, 183);

  public static string GetString3925() => StringTable.Cache[3925] ?? StringTable.DecodeAndCache(3925, 252939, 22);

  public static string GetString3926() => StringTable.Cache[3926] ?? StringTable.DecodeAndCache(3926, 252961, 30);

  public static string GetString3927() => StringTable.Cache[3927] ?? StringTable.DecodeAndCache(3927, 252991, 10);

  public static string GetString3928() => StringTable.Cache[3928] ?? StringTable.DecodeAndCache(3928, 253001, 6);

  public static string GetString3929() => StringTable.Cache[3929] ?? StringTable.DecodeAndCache(3929, 253007, 5);

  public static string GetString3930() => StringTable.Cache[3930] ?? StringTable.DecodeAndCache(3930, 253012, 8);

  public static string GetString3931() => StringTable.Cache[3931] ?? StringTable.DecodeAndCache(3931, 253020, 7);

  public static string GetString3932() => StringTable.Cache[3932] ?? StringTable.DecodeAndCache(3932, 253027, 6);

  public static string GetString3933() => StringTable.Cache[3933] ?? StringTable.DecodeAndCache(3933, 253033, 18);

  public static string GetString3934() => StringTable.Cache[3934] ?? StringTable.DecodeAndCache(3934, 253051, 20);

  public static string GetString3935() => StringTable.Cache[3935] ?? StringTable.DecodeAndCache(3935, 253071, 26);

  public static string GetString3936() => StringTable.Cache[3936] ?? StringTable.DecodeAndCache(3936, 253097, 28);

  public static string GetString3937() => StringTable.Cache[3937] ?? StringTable.DecodeAndCache(3937, 253125, 28);

  public static string GetString3938() => StringTable.Cache[3938] ?? StringTable.DecodeAndCache(3938, 253153, 30);

  public static string GetString3939() => StringTable.Cache[3939] ?? StringTable.DecodeAndCache(3939, 253183, 12);

  public static string GetString3940() => StringTable.Cache[3940] ?? StringTable.DecodeAndCache(3940, 253195, 46);

  public static string GetString3941() => StringTable.Cache[3941] ?? StringTable.DecodeAndCache(3941, 253241, 23);

  public static string GetString3942() => StringTable.Cache[3942] ?? StringTable.DecodeAndCache(3942, 253264, 13);

  public static string GetString3943() => StringTable.Cache[3943] ?? StringTable.DecodeAndCache(3943, 253277, 24);

  public static string GetString3944() => StringTable.Cache[3944] ?? StringTable.DecodeAndCache(3944, 253301, 11);

  public static string GetString3945() => StringTable.Cache[3945] ?? StringTable.DecodeAndCache(3945, 253312, 28);

  /// <summary>
  /// 253340 + 170 = 253510 places 3947, after a run of short spans from 3927 onward.
  /// </summary>
  public static string GetString3946() => StringTable.Cache[3946] ?? StringTable.DecodeAndCache(3946, 253340, 170);

  public static string GetString3947() => StringTable.Cache[3947] ?? StringTable.DecodeAndCache(3947, 253510, 39);

  public static string GetString3948() => StringTable.Cache[3948] ?? StringTable.DecodeAndCache(3948, 253549, 34);

  public static string GetString3949() => StringTable.Cache[3949] ?? StringTable.DecodeAndCache(3949, 253583, 81);

  public static string GetString3950() => StringTable.Cache[3950] ?? StringTable.DecodeAndCache(3950, 253664, 29);

  public static string GetString3951() => StringTable.Cache[3951] ?? StringTable.DecodeAndCache(3951, 253693, 113);

  /// <summary>
  /// Length 2 from 253806 ends at 253808, the start for 3953. The next four spans are 22, 18, 18
  /// and 18.
  /// </summary>
  public static string GetString3952() => StringTable.Cache[3952] ?? StringTable.DecodeAndCache(3952, 253806, 2);

  public static string GetString3953() => StringTable.Cache[3953] ?? StringTable.DecodeAndCache(3953, 253808, 22);

  public static string GetString3954() => StringTable.Cache[3954] ?? StringTable.DecodeAndCache(3954, 253830, 18);

  public static string GetString3955() => StringTable.Cache[3955] ?? StringTable.DecodeAndCache(3955, 253848, 18);

  public static string GetString3956() => StringTable.Cache[3956] ?? StringTable.DecodeAndCache(3956, 253866, 18);

  public static string GetString3957() => StringTable.Cache[3957] ?? StringTable.DecodeAndCache(3957, 253884, 17);

  public static string GetString3958() => StringTable.Cache[3958] ?? StringTable.DecodeAndCache(3958, 253901, 39);

  public static string GetString3959() => StringTable.Cache[3959] ?? StringTable.DecodeAndCache(3959, 253940, 23);

  public static string GetString3960() => StringTable.Cache[3960] ?? StringTable.DecodeAndCache(3960, 253963, 28);

  public static string GetString3961() => StringTable.Cache[3961] ?? StringTable.DecodeAndCache(3961, 253991, 29);

  public static string GetString3962() => StringTable.Cache[3962] ?? StringTable.DecodeAndCache(3962, 254020, 27);

  public static string GetString3963() => StringTable.Cache[3963] ?? StringTable.DecodeAndCache(3963, 254047, 40);

  public static string GetString3964() => StringTable.Cache[3964] ?? StringTable.DecodeAndCache(3964, 254087, 21);

  public static string GetString3965() => StringTable.Cache[3965] ?? StringTable.DecodeAndCache(3965, 254108, 31);

  public static string GetString3966() => StringTable.Cache[3966] ?? StringTable.DecodeAndCache(3966, 254139, 23);

  public static string GetString3967() => StringTable.Cache[3967] ?? StringTable.DecodeAndCache(3967, 254162, 14);

  public static string GetString3968() => StringTable.Cache[3968] ?? StringTable.DecodeAndCache(3968, 254176, 24);

  public static string GetString3969() => StringTable.Cache[3969] ?? StringTable.DecodeAndCache(3969, 254200, 9);

  public static string GetString3970() => StringTable.Cache[3970] ?? StringTable.DecodeAndCache(3970, 254209, 25);

  public static string GetString3971() => StringTable.Cache[3971] ?? StringTable.DecodeAndCache(3971, 254234, 18);

  public static string GetString3972() => StringTable.Cache[3972] ?? StringTable.DecodeAndCache(3972, 254252, 53);

  public static string GetString3973() => StringTable.Cache[3973] ?? StringTable.DecodeAndCache(3973, 254305, 58);

  public static string GetString3974() => StringTable.Cache[3974] ?? StringTable.DecodeAndCache(3974, 254363, 18);

  public static string GetString3975() => StringTable.Cache[3975] ?? StringTable.DecodeAndCache(3975, 254381, 10);

  public static string GetString3976() => StringTable.Cache[3976] ?? StringTable.DecodeAndCache(3976, 254391, 22);

  public static string GetString3977() => StringTable.Cache[3977] ?? StringTable.DecodeAndCache(3977, 254413, 15);

  public static string GetString3978() => StringTable.Cache[3978] ?? StringTable.DecodeAndCache(3978, 254428, 12);

  public static string GetString3979() => StringTable.Cache[3979] ?? StringTable.DecodeAndCache(3979, 254440, 7);

  /// <summary>
  /// 254447 + 4 = 254451 for 3981; the span lengths near the end of the range stay mostly under 25.
  /// </summary>
  public static string GetString3980() => StringTable.Cache[3980] ?? StringTable.DecodeAndCache(3980, 254447, 4);

  public static string GetString3981() => StringTable.Cache[3981] ?? StringTable.DecodeAndCache(3981, 254451, 22);

  public static string GetString3982() => StringTable.Cache[3982] ?? StringTable.DecodeAndCache(3982, 254473, 35);

  public static string GetString3983() => StringTable.Cache[3983] ?? StringTable.DecodeAndCache(3983, 254508, 15);

  public static string GetString3984() => StringTable.Cache[3984] ?? StringTable.DecodeAndCache(3984, 254523, 7);

  public static string GetString3985() => StringTable.Cache[3985] ?? StringTable.DecodeAndCache(3985, 254530, 11);

  public static string GetString3986() => StringTable.Cache[3986] ?? StringTable.DecodeAndCache(3986, 254541, 22);

  public static string GetString3987() => StringTable.Cache[3987] ?? StringTable.DecodeAndCache(3987, 254563, 20);

  public static string GetString3988() => StringTable.Cache[3988] ?? StringTable.DecodeAndCache(3988, 254583, 5);

  public static string GetString3989() => StringTable.Cache[3989] ?? StringTable.DecodeAndCache(3989, 254588, 6);

  public static string GetString3990() => StringTable.Cache[3990] ?? StringTable.DecodeAndCache(3990, 254594, 17);

  public static string GetString3991() => StringTable.Cache[3991] ?? StringTable.DecodeAndCache(3991, 254611, 21);

  public static string GetString3992() => StringTable.Cache[3992] ?? StringTable.DecodeAndCache(3992, 254632, 10);

  public static string GetString3993() => StringTable.Cache[3993] ?? StringTable.DecodeAndCache(3993, 254642, 16);

  public static string GetString3994() => StringTable.Cache[3994] ?? StringTable.DecodeAndCache(3994, 254658, 23);

  public static string GetString3995() => StringTable.Cache[3995] ?? StringTable.DecodeAndCache(3995, 254681, 19);

  public static string GetString3996() => StringTable.Cache[3996] ?? StringTable.DecodeAndCache(3996, 254700, 18);

  public static string GetString3997() => StringTable.Cache[3997] ?? StringTable.DecodeAndCache(3997, 254718, 20);

  public static string GetString3998() => StringTable.Cache[3998] ?? StringTable.DecodeAndCache(3998, 254738, 18);

  public static string GetString3999() => StringTable.Cache[3999] ?? StringTable.DecodeAndCache(3999, 254756, 16);

  /// <summary>
  /// Slot 4000 follows the same lookup. Its span of 12 from 254772 ends at 254784, the start of
  /// 4001.
  /// </summary>
  public static string GetString4000() => StringTable.Cache[4000] ?? StringTable.DecodeAndCache(4000, 254772, 12);

  public static string GetString4001() => StringTable.Cache[4001] ?? StringTable.DecodeAndCache(4001, 254784, 18);

  public static string GetString4002() => StringTable.Cache[4002] ?? StringTable.DecodeAndCache(4002, 254802, 14);

  public static string GetString4003() => StringTable.Cache[4003] ?? StringTable.DecodeAndCache(4003, 254816, 18);

  public static string GetString4004() => StringTable.Cache[4004] ?? StringTable.DecodeAndCache(4004, 254834, 13);

  public static string GetString4005() => StringTable.Cache[4005] ?? StringTable.DecodeAndCache(4005, 254847, 7);

  public static string GetString4006() => StringTable.Cache[4006] ?? StringTable.DecodeAndCache(4006, 254854, 13);

  public static string GetString4007() => StringTable.Cache[4007] ?? StringTable.DecodeAndCache(4007, 254867, 7);

  /// <summary>
  /// The last entry in this range: 254874 + 16 = 254890 is its end. Cache must accept index 4008
  /// here, and a getter numbered 4009 would start at 254890 to keep the chain unbroken.
  /// </summary>
  public static string GetString4008() => StringTable.Cache[4008] ?? StringTable.DecodeAndCache(4008, 254874, 16);
}
