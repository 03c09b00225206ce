/*
 * Holds the mission text as public static string arrays, one array per message, each with six
 * entries in a fixed language order: English, two Portuguese variants, Spanish, French and
 * Chinese. A caller picks a language by indexing the array with a position, so every array must
 * keep the same length and order for that index to land on the same language everywhere. The
 * arrays are plain mutable fields, so any code can swap or edit an entry and every reader then
 * sees the change. Targets such as counts and scores are written into the text itself rather than
 * filled in at run time.
 */
using UnityEngine;

/// <summary>
/// Has only static members, so it is used by name and holds no per-instance state.
/// </summary>
public class clMissionLocStrings
{
	/// <summary>
	/// The completion banner sets the column pattern for every array: index 0 is English, 1 is
	/// Portuguese with tu verb forms ("apanha", "consegue"), 2 is Portuguese with você forms
	/// ("pegue", "consiga"), 3 is Spanish, 4 is French and 5 is Chinese.
	/// </summary>
	public static string[] cMSTR_MISSION_COMPLETED			= {"Mission Completed!", "Missão Completa!", "Missão Completa!", "Misión Completada!", "Mission Complétée !", "任务完成！"};
	/// <summary>
	/// Capitals are written into each entry and no case change is applied here; the Chinese entry
	/// has no letter case.
	/// </summary>
	public static string[] cMSTR_UPPERCASE_MISSIONS			= {"MISSIONS", "MISSÕES", "MISSÕES", "MISIONES", "MISSIONS", "任务"};
	
	/// <summary>
	/// Cumulative orb totals of 100, 500, 2500 and 5000. The target number appears inside all six
	/// entries, so changing a target means editing every string in the array and keeping the field
	/// name in step by hand.
	/// </summary>
	public static string[] cMSTR_COLLECT_100_ORBS			= {"collect 100 orbs", "apanha 100 esferas", "pegue 100 esferas", "recoger 100 orbes", "collecter 100 orbes", "积攒 100 球球"};
	public static string[] cMSTR_COLLECT_500_ORBS 			= {"collect 500 orbs", "apanha 500 esferas", "pegue 500 esferas", "recoger 500 orbes", "collecter 500 orbes", "积攒 500 球球"};
	public static string[] cMSTR_COLLECT_2500_ORBS  		= {"collect 2500 orbs", "apanha 2500 esferas", "pegue 2500 esferas", "recoger 2500 orbes", "collecter 2500 orbes", "积攒 2500 球球"};	
	public static string[] cMSTR_COLLECT_5000_ORBS  		= {"collect 5000 orbs", "apanha 5000 esferas", "pegue 5000 esferas", "Recoger 5000 orbes", "collecter 5000 orbes", "积攒 5000 球球"};
	/// <summary>
	/// Per-run orb counts of 5, 10 and 15. The Chinese entries contain a "\n", so that text splits
	/// onto two lines and whatever displays it must allow more than one line.
	/// </summary>
	public static string[] cMSTR_COLLECT_5_ORBS_1_RUN		= {"collect 5 orbs in one run", "apanha 5 esferas numa ronda", "pegue 5 esferas numa ronda", "recoger 5 gemas en la carrera", "collecter 5 orbes en une course", "在一次游戏中\n积攒 5 球球"};
	public static string[] cMSTR_COLLECT_10_ORBS_1_RUN		= {"collect 10 orbs in one run", "apanha 10 esferas numa ronda", "pegue 10 esferas numa ronda", "recoger 10 gemas en la carrera", "collecter 10 orbes en une course", "在一次游戏中\n积攒 10 球球"};
	public static string[] cMSTR_COLLECT_15_ORBS_1_RUN		= {"collect 15 orbs in one run", "apanha 15 esferas numa ronda", "pegue 15 esferas numa ronda", "recoger 15 gemas en la carrera", "collecter 15 orbes en une course", "在一次游戏中\n积攒 15 球球"};
	
	/// <summary>
	/// Gem counts by colour: red 15 here, then green 20 and blue 25 below.
	/// </summary>
	public static string[] cMSTR_COLLECT_15_RED_GEMS		= {"collect 15 red gems", "apanha 15 pedras vermelhas", "pegue 15 pedras vermelhas", "recoger 15 gemas rojas", "collecter 15 gemmes rouges", "积攒 15 红宝石"};
	
	public static string[] cMSTR_COLLECT_20_GREEN_GEMS		= {"collect 20 green gems", "apanha 20 pedras verdes", "pegue 20 pedras verdes", "recoger 20 gemas verdes", "collecter 20 gemmes vertes", "积攒 20 绿宝石"};
	public static string[] cMSTR_COLLECT_25_BLUE_GEMS		= {"collect 25 blue gems", "apanha 25 pedras azuis", "pegue 25 pedras azuis", "recoger 25 gemas azules", "collecter 25 gemmes bleues", "积攒 25 蓝宝石"};
	
	/// <summary>
	/// Single-run score thresholds of 25, 30, 40 and 50 come first; the two arrays after them add a
	/// repeat count, for example 20 points reached 5 times.
	/// </summary>
	public static string[] cMSTR_SCORE_25_POINTS			= {"score 25 points", "consegue 25 pontos", "consiga 25 pontos", "conseguir 25 puntos", "faire 25 points", "得到 25 分"};
	public static string[] cMSTR_SCORE_30_POINTS			= {"score 30 points", "consegue 30 pontos", "consiga 30 pontos", "conseguir 30 puntos", "faire 30 points", "得到 30 分"};
	public static string[] cMSTR_SCORE_40_POINTS			= {"score 40 points", "consegue 40 pontos", "consiga 40 pontos", "conseguir 40 puntos", "faire 40 points", "得到 40 分"};
	public static string[] cMSTR_SCORE_50_POINTS			= {"score 50 points", "consegue 50 pontos", "consiga 50 pontos", "conseguir 50 puntos", "faire 50 points", "得到 50 分"};
	public static string[] cMSTR_SCORE_20_POINTS_5_TIMES	= {"score 20 points 5 times", "consegue 20 pontos 5 vezes", "consiga 20 pontos 5 vezes", "conseguir 20 puntos 5 veces", "faire 20 points 5 fois", "得到 20 分 5 次"};
	public static string[] cMSTR_SCORE_35_POINTS_5_TIMES	= {"score 35 points 5 times", "consegue 35 pontos 5 vezes", "consiga 35 pontos 5 vezes", "conseguir 35 puntos 5 veces", "faire 35 points 5 fois", "得到 35 分 5 次"};	
	
	/// <summary>
	/// Score targets tied to one particular cube (spiral 30, flower 40, star 50); the Chinese
	/// entries again carry a "\n" line break before the score part.
	/// </summary>
	public static string[] cMSTR_SCORE_30_POINTS_CUBE_SPIRAL = {"score 30 points with the spiral cube", "consegue 30 pontos com o cubo espiral", "consiga 30 pontos com o cubo espiral", "realizar 30 puntos con el spiral cubo", "faire 30 points avec le cube spiral", "用螺旋方块\n得到 30 分"};
	public static string[] cMSTR_SCORE_40_POINTS_CUBE_FLOWER= {"score 40 points with the flower cube", "consegue 40 pontos com o cubo flores", "consiga 40 pontos com o cubo flores", "realizar 40 puntos con el flower cubo", "faire 40 points avec le cube fleur", "用花朵方块\n得到 40 分"};
	public static string[] cMSTR_SCORE_50_POINTS_CUBE_STAR	= {"score 50 points with the star cube", "consegue 50 pontos com o cubo estrela", "consiga 50 pontos com o cubo estrela", "realizar 50 puntos con el star cubo", "faire 50 points avec le cube etoilé", "用星星方块\n得到 50 分"};
	
	/// <summary>
	/// Counts of completed missions: 10, then 25, then all. The English text says missions, while
	/// the other entries use the local word for challenges, matching the field names.
	/// </summary>
	public static string[] cMSTR_COMPLETE_10_CHALLENGES		= {"complete 10 missions", "completa 10 desafios", "complete 10 desafios", "completar 10 desafíos", "compléter 10 défis", "完成 10 挑战"};
	public static string[] cMSTR_COMPLETE_25_CHALLENGES		= {"complete 25 missions", "completa 25 desafios", "complete 25 desafios", "completar 25 desafíos", "compléter 25 défis", "完成 25 挑战"};
	public static string[] cMSTR_COMPLETE_ALL_CHALLENGES	= {"complete all missions", "completa todos os desafios", "complete todos os desafios", "completar todos los desafíos", "compléter tous les défis", "完成所有挑战"};
	
	/// <summary>
	/// Unlock counts of 5, 20 and all; the field names say characters, but the entries speak of
	/// cubes, and the Chinese entry uses a word for players.
	/// </summary>
	public static string[] cMSTR_UNLOCK_5_CHARACTERS		= {"unlock 5 cubes", "desbloqueia 5 cubos", "desbloqueie 5 cubos", "desbloquear 5 cubos", "débloquer 5 cubes", "解锁 5 玩家"};
	public static string[] cMSTR_UNLOCK_20_CHARACTERS		= {"unlock 20 cubes", "desbloqueia 20 cubos", "desbloqueie 20 cubos", "desbloquear 20 cubos", "débloquer 20 cubes", "解锁 20 玩家"};
	public static string[] cMSTR_UNLOCK_ALL_CHARACTERS		= {"unlock all cubes", "desbloqueia todos os cubos", "desbloqueie todos os cubos", "desbloquear todos los cubos", "débloquer tous les cubes", "解锁所有玩家"};
	
	/// <summary>
	/// Playing with one specific cube carries no count, so the text only names the cube.
	/// </summary>
	public static string[] cMSTR_PLAY_WITH_CUBE_DICE		= {"play with the dice cube", "Joga com o cubo dado", "jogue com o cubo dado", "juega con el dice cubo", "jouer avec le cube dés", "用骰子方块玩"};
	public static string[] cMSTR_PLAY_WITH_CUBE_8_BALL		= {"play with the 8 ball cube", "joga com o cubo 8 ball", "jogue com o cubo 8 ball", "juega con el 8 ball cubo", "jouer avec le cube balle 8", "用8球方块玩"};
	public static string[] cMSTR_PLAY_WITH_CUBE_INFINITY	= {"play with the infinity cube", "joga com o cubo infinito", "jogue com o cubo infinito", "juega con el infinite cubo", "jouer avec le cube infini", "用无穷方块玩"};
	
	/// <summary>
	/// Hit counts per hazard type, all set to 20, in the order ball, smasher, barrier, spinner and
	/// spikes, the same order as the pass-through set below.
	/// </summary>
	public static string[] cMSTR_HIT_BALL_20_TIMES			= {"get hit by a ball 20 times", "atingido por uma bola 20 vezes", "atingido por uma bola 20 vezes", "ser golpeado por una pelota 20 veces", "être toucher par la balle 20 fois", "被球击中 20 次"};
	public static string[] cMSTR_HIT_SMASHER_20_TIMES		= {"get hit by a smasher 20 times", "atingido por um esmagador 20 vezes", "atingido por um esmagador 20 vezes", "ser golpeado por la smasher 20 veces", "être toucher par le smasher 20 fois", "被加速器击中 20 次"};
	public static string[] cMSTR_HIT_BARRIER_20_TIMES		= {"get hit by a barrier 20 times", "atingido por uma barreira 20 vezes", "atingido por uma barreira 20 vezes", "ser golpeado por una barrera 20 veces", "être toucher par le barrier 20 fois", "被障碍物击中 20 次"};	
	public static string[] cMSTR_HIT_SPINNER_20_TIMES		= {"get hit by a spinner 20 times", "atingido por um spinner 20 vezes", "atingido por um spinner 20 vezes", "ser golpeado por un spinner 20 veces", "être toucher par le spinner 20 fois", "被转盘击中 20 次"};
	public static string[] cMSTR_HIT_SPIKES_20_TIMES		= {"get poked by spikes 20 times", "atingido por um pico 20 vezes", "atingido por um pico 20 vezes", "ser poke por los picos 20 veces", "être poké par les piques 20 fois", "被钉头戳刺 20 次"};
	
	/// <summary>
	/// Pass-through counts keep the hazard order of the hit set but differ per hazard: ball 40,
	/// smasher 60, barrier 100, spinner 80, spikes 30.
	/// </summary>
	public static string[] cMSTR_AVOID_HAZARD_BALL_40_TIMES		= {"pass through a ball 40 times", "passa por uma bola 40 vezes", "passe por uma bola 40 vezes", "pasar por una pelota 40 veces", "passer à travers la balle 40 fois", "通过球体 40 次"};
	public static string[] cMSTR_AVOID_HAZARD_SMASHER_60_TIMES	= {"pass through a smasher 60 times", "passa por um esmagador 60 vezes", "passe por um esmagador 60 vezes", "Pasar a través de la Smasher 60 veces", "passer à travers le smasher 60 fois", "通过加速器 60 次"};
	public static string[] cMSTR_AVOID_HAZARD_BARRIER_100_TIMES	= {"pass through a barrier 100 times", "passa por uma barreira 100 vezes", "passe por uma barreira 100 vezes", "pasar a través de una barrera 100 veces", "passer à travers le barrier 100 fois", "通过障碍物 100 次"};
	public static string[] cMSTR_AVOID_HAZARD_SPINNER_80_TIMES	= {"pass through a spinner 80 times", "passa por um spinner 80 vezes", "passe por um spinner 80 vezes", "pasar a través de la spinner 80 veces", "passer à travers le spinner 80 fois", "通过转盘 80 次"};
	public static string[] cMSTR_AVOID_HAZARD_SPIKES_30_TIMES	= {"pass through a spike 30 times", "passa por um pico 30 vezes", "passe por um pico 30 vezes", "pasar a través de los picos 30 veces", "passer à travers les piques 30 fois", "通过钉头 30 次"};
	
	/// <summary>
	/// A one-step prompt with no number in the text.
	/// </summary>
	public static string[] cMSTR_PICK_A_THEME				= {"pick a theme", "escolhe um tema", "escolha um tema", "elegir un tema", "choisir un thème", "选择一个主题"};
	
	/// <summary>
	/// The sharing prompt; its Chinese entry breaks onto two lines with "\n".
	/// </summary>
	public static string[] cMSTR_SHARE_SCORE_WITH_FRIEND	= {"share your score with a friend", "partilha a tua pontuação com um amigo", "partilhe a sua pontuação com um amigo", "compartir su puntuación con un amigo", "partager son score avec un ami", "向朋友分享\n你的战绩"};
	
	/// <summary>
	/// Stop counts: the first two are within one run (25 and 50), and the third is a running total
	/// of 500.
	/// </summary>
	public static string[] cMSTR_STOP_25_TIMES_1_RUN		= {"stop 25 times in one run", "pára 25 vezes numa ronda", "páre 25 vezes numa ronda", "parar 25 veces en la carrera", "s'arrêter 25 fois en une course", "在一次游戏\n中停 25 次"};
	public static string[] cMSTR_STOP_50_TIMES_1_RUN		= {"stop 50 times in one run", "pára 50 vezes numa ronda", "páre 50 vezes numa ronda", "parar 50 veces en la carrera", "s'arrêter 50 fois en une course", "在一次游戏\n中停 50 次"};
	public static string[] cMSTR_STOP_500_TIMES				= {"stop 500 times", "pára 500 vezes", "páre 500 vezes", "parar 500 veces", "s'arrêter 500 fois en une course", "在一定时间\n内停 500 次"};
	
	/// <summary>
	/// Play-count steps of 10, 50, 100 and 400 games.
	/// </summary>
	public static string[] cMSTR_PLAY_10_TIMES				= {"play 10 times", "joga 10 vezes", "jogue 10 vezes", "juega 10 veces", "jouer 10 fois", "玩 10 次"};
	public static string[] cMSTR_PLAY_50_TIMES				= {"play 50 times", "joga 50 vezes", "jogue 50 vezes", "juega 50 veces", "jouer 50 fois", "玩 50 次"};
	public static string[] cMSTR_PLAY_100_TIMES				= {"play 100 times", "joga 100 vezes", "jogue 100 vezes", "juega 100 veces", "jouer 100 fois", "玩 100 次"};
	public static string[] cMSTR_PLAY_400_TIMES				= {"play 400 times", "joga 400 vezes", "jogue 400 vezes", "juega 400 veces", "jouer 400 fois", "玩 400 次"};	
	
	/// <summary>
	/// Floor and stair goals: one run of 3 floors without stopping, then falls down the stairs at
	/// 15, 30 and 50.
	/// </summary>
	public static string[] cMSTR_RUN_3_FLOORS_WITHOUT_STOPPING		= {"run 3 floors without stopping", "sobe 3 pisos sem parar", "suba 3 pisos sem parar", "corre 3 pisos sin parar", "courir sur trois étages sans s'arrêter", "不停止地穿过 3 层"};
	public static string[] cMSTR_FALL_DOWN_THE_STAIRS_15_TIMES		= {"fall down the stairs 15 times", "cai das escadas 15 vezes", "caia das escadas 15 vezes", "caer por las escaleras 15 veces", "tomber des escaliers 15 fois", "从楼梯坠落 15 次"};
	public static string[] cMSTR_FALL_DOWN_THE_STAIRS_30_TIMES		= {"fall down the stairs 30 times", "cai das escadas 30 vezes", "caia das escadas 30 vezes", "caer por las escaleras 30 veces", "tomber des escaliers 30 fois", "从楼梯坠落 30 次"};
	public static string[] cMSTR_FALL_DOWN_THE_STAIRS_50_TIMES		= {"fall down the stairs 50 times", "cai das escadas 50 vezes", "caia das escadas 50 vezes", "caer por las escaleras 50 veces", "tomber des escaliers 50 fois", "从楼梯坠落 50 次"};
	
	// ------------------------------------------------------
	// ------------------- EMPTY STRING ---------------------
	// ------------------------------------------------------
	public static string[] cMSTR_EMPTY					= {"", "", "", "", "", ""};
} 
