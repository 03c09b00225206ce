/*
 * Holds localized UI text and matching text scales as public static arrays. Every array has six
 * entries, one per code in cLST_COUNTRY and in the same order. One language index therefore picks
 * the matching entry from every table. For example, the fifth code's entries carry their own line
 * breaks and smaller scales.
 */
using UnityEngine;


/// <summary>
/// Derives from MonoBehaviour but holds only static fields, so the tables can be used without an
/// instance.
/// </summary>
public class clLocStrings : MonoBehaviour
{
    //helper string
    public static string[] cLST_COUNTRY = new string[]
    {
        "en",
        "pt",
        "br",
        "es",
        "fr",
        "cn"
    };

    /// <summary>
    /// Each entry lines up with the code at the same index in cLST_COUNTRY.
    /// </summary>
    public static string[] cLST_TXT_PAR_GO = new string[]
    {
        "go!",
        "vai!",
        "vai!",
        "vai!",
        "partez !",
        "冲吧！"
    };
    //helper string;


    //helper string
    private static string HEX_COLOR_PURPLE = "<color=#993366>";
    /// <summary>
    /// Opening and closing rich-text color tags that are placed around a span of text.
    /// </summary>
    private static string HEX_COLOR_END = "</color>";
    //helper string


    //--
    public static string[] cLST_TUTORIAL_TAP_TO_PLAY = new string[]
    {
        "TAP TO PLAY",
        "TOCA PARA JOGAR",
        "TOQUE PARA JOGAR",
        "TOQUE PARA JUGAR",
        "TOUCHER POUR JOUER",
        "点击开始"
    };

    /// <summary>
    /// Text tables from here on follow the same six-entry order as cLST_COUNTRY.
    /// </summary>
    public static string[] cLST_TUTORIAL_GOT_IT = new string[]
    {
        "Got it!",
        "OK!",
        "OK!",
        "OK!",
        "OK !",
        "噢了！"
    };

    /// <summary>
    /// The pieces from here down to cLST_TUTORIAL_MOVE form one instruction when shown in sequence.
    /// The sixth language leaves its connecting piece empty.
    /// </summary>
    public static string[] cLST_TUTORIAL_TOUCH_AND = new string[]
    {
        "Touch and",
        "Toca e",
        "Toque e",
        "Toque y",
        "Toucher et",
        "触摸并"
    };

    public static string[] cLST_TUTORIAL_HOLD = new string[]
    {
        "HOLD",
        "DEIXA FICAR O DEDO",
        "DEIXE FICAR O DEDO",
        "MANTENGA PRESIONADO",
        "MAINTENIR",
        "保持"
    };

    public static string[] cLST_TUTORIAL_TO = new string[]
    {
        "to",
        "para",
        "pa",
        "para",
        "pour",
        ""
    };

    public static string[] cLST_TUTORIAL_MOVE = new string[]
    {
        "MOVE",
        "MOVER",
        "MOVER",
        "AVANZAR",
        "AVANCER",
        "移动"
    };
    //--


    //--
    public static string[] cLST_SUB_SHOP_BTN_NO_ADS = new string[]
    {
        "no\nads",
        "sem\nads",
        "sem\nads",
        "sin\nads",
        "pas\npubs",
        "去除\n广告"
    };

    /// <summary>
    /// Holds one scale per language for the no-ads text. The fifth entry is smaller, at 0.045
    /// instead of 0.05.
    /// </summary>
    public static Vector2[] cLST_SUB_SHOP_NO_ADS_TEXT_SCALE = new Vector2[]
    {
        new Vector2(0.05f, 0.05f),
        new Vector2(0.05f, 0.05f),
        new Vector2(0.05f, 0.05f),
        new Vector2(0.05f, 0.05f),
        new Vector2(0.045f, 0.045f),
        new Vector2(0.05f, 0.05f)
    };
    //--

    //--
    public static string[] cLST_SUB_GAME_OVER_TITLE = new string[]
    {
        "GAME OVER",
        "GAME OVER",
        "GAME OVER",
        "GAME OVER",
        "GAME OVER",
        "游戏结束"
    };

    public static string[] cLST_SUB_GAME_OVER_FREE = new string[]
    {
        "free",
        "grátis",
        "grátis",
        "gratis",
        "gratuit",
        "免费"
    };

    public static string[] cLST_SUB_GAME_OVER_DESC_SHARE = new string[]
    {
        "SHARE",
        "PARTILHAR",
        "PARTILHAR",
        "COMPARTIR",
        "PARTAGER",
        "分享"
    };

    /// <summary>
    /// Holds one scale per language for the share label. The first and sixth entries use 0.1, and
    /// the rest use 0.075 to fit longer words.
    /// </summary>
    public static Vector2[] cLST_SUB_GAME_OVER_DESC_SHARE_SCALE = new Vector2[]
    {
        new Vector2(0.1f, 0.1f),
        new Vector2(0.075f, 0.075f),
        new Vector2(0.075f, 0.075f),
        new Vector2(0.075f, 0.075f),
        new Vector2(0.075f, 0.075f),
        new Vector2(0.1f, 0.1f)
    };

    public static string[] cLST_SUB_GAME_OVER_DESC_NEW_BEST = new string[]
    {
        "NEW BEST",
        "NOVO RECORDE",
        "NOVO MELHOR",
        "NUEVO RECORDE",
        "NOUVEAU\nMEILLEUR",
        "新的纪录"
    };

    /// <summary>
    /// Some entries have unequal axes, such as 0.043 by 0.06, which squeeze the longer labels
    /// horizontally. The fifth language, whose text already breaks onto two lines, uses 0.043 on
    /// both axes.
    /// </summary>
    public static Vector2[] cLST_SUB_GAME_OVER_DESC_NEW_BEST_SCALE = new Vector2[]
    {
        new Vector2(0.06666666f, 0.06666666f),
        new Vector2(0.043f, 0.06f),
        new Vector2(0.043f, 0.06f),
        new Vector2(0.043f, 0.06f),
        new Vector2(0.043f, 0.043f),
        new Vector2(0.06666666f, 0.06666666f)
    };

    public static string[] cLST_SUB_GAME_OVER_DESC_BEST = new string[]
    {
        "BEST",
        "O TEU MELHOR",
        "O SEU MELHOR",
        "RECORDE",
        "MEILLEUR",
        "最佳战绩"
    };

    /// <summary>
    /// Holds one scale per language for the best-score label, pairing 0.05 with the longer phrases
    /// and 0.06 with the shorter ones.
    /// </summary>
    public static Vector2[] cLST_SUB_GAME_OVER_DESC_BEST_SCALE = new Vector2[]
    {
        new Vector2(0.06f, 0.06f),
        new Vector2(0.05f, 0.05f),
        new Vector2(0.05f, 0.05f),
        new Vector2(0.05f, 0.05f),
        new Vector2(0.06f, 0.06f),
        new Vector2(0.06f, 0.06f)
    };

    /// <summary>
    /// Embedded "\n" characters force a line break for languages whose phrase is longer.
    /// </summary>
    public static string[] cLST_SUB_GAME_OVER_TAP_TO_RESTART = new string[]
    {
        "TAP TO RESTART",
        "TOCA PARA RECOMEÇAR",
        "TOQUE PARA RECOMEÇAR",
        "TOCAR PARA INICIAR",
        "TOUCHER POUR\nRECOMMENCER",
        "点击重玩"
    };
    //--

    //--
    public static string[] cLST_SUB_MAIN_TAP_TO_PLAY = new string[]
    {
        "TAP TO PLAY",
        "TOCA PARA JOGAR",
        "TOQUE PARA JOGAR",
        "TOQUE PARA JUGAR",
        "TOUCHER POUR JOUER",
        "点击重玩"
    };
    //--

    //STREAMS FIRST SEND SHARE
    //--
    public static string[] cLST_SHARE_OMG_I_JUST_SCORED = new string[]
    {
        "OMG! I scored",
        "OMG! Consegui",
        "OMG! Consegui",
        "OMG! Yo solo",
        "OMG ! J'ai fait",
        "棒呆了！我刚在#SpiralTower上得了"
    };
    
    /// <summary>
    /// The share message is built from this array and the ones around it. For the sixth language,
    /// the hashtag sits in the opening piece and this closing piece holds only the last word, so
    /// the pieces must stay in this order.
    /// </summary>
    public static string[] cLST_SHARE_ON_SPIRAL_TOWER = new string[]
    {
        "in #SpiralTower !",
        "pontos no #SpiralTower !",
        "pontos no #SpiralTower !",
        "puntos no #SpiralTower !",
        "points à #SpiralTower !",
        "分！"
    };

    /// <summary>
    /// Closing line of the share message that follows the score text.
    /// </summary>
    public static string[] cLST_SHARE_CAN_YOU_BEAT_MY_SCORE = new string[]
    {
        "Can you beat my score?",
        "Consegues bater o meu recorde?",
        "Você consegue fazer mais pontos?",
        "Puede vencer a mi puntuación?",
        "Peux-tu me battre ?",
        "你能打破我的纪录吗？"
    };
    //STREAMS FIRST SEND SHARE;


    //--
    public static string[] cLST_POPUP_BTN_OK = new string[]
    {
        "OK",
        "OK",
        "OK",
        "OK",
        "OK",
        "OK"
    };

    /// <summary>
    /// Popup titles and messages from here on are picked by the same language index. Line breaks
    /// inside the entries shape the popup text.
    /// </summary>
    public static string[] cLST_POPUP_TITLE_PLEASE_WAIT = new string[]
    {
        "please wait",
        "espera por favor",
        "espere por favor",
        "esperar por favor",
        "patientez",
        "请稍候"
    };

    public static string[] cLST_POPUP_MSG_CONNECTING_TO_THE_STORE = new string[]
    {
        "connecting to\nthe store...",
        "ligando-se\nà loja...",
        "ligando-se\nà loja...",
        "conexión al\nalmacén...",
        "connexion\nau store...",
        "连接至\n商店中..."
    };

    public static string[] cLST_POPUP_MSG_PLEASE_WAIT = new string[]
    {
        "please wait...",
        "espera por favor",
        "espere por favor",
        "esperar por favor",
        "patientez",
        "请稍候"
    };

    public static string[] cLST_POPUP_TITLE_CONGRATULATIONS = new string[]
    {
        "Congratulations!",
        "Parabéns",
        "Parabéns",
        "¡Bravo!",
        "Félicitation !",
        "祝贺！"
    };

    /// <summary>
    /// Opening words of a reward message, which precede the amount given.
    /// </summary>
    public static string[] cLST_POPUP_MSG_YOU_EARNED = new string[]
    {
        "you got",
        "recebeste",
        "recebeu",
        "tu tienes",
        "vous avez gagné",
        "你得到"
    };

    public static string[] cLST_POPUP_MSG_NEW_CUBE_UNLOCKED = new string[]
    {
        "New Cube Unlocked!",
        "Novo Cubo\nDesbloqueado!",
        "Novo Cubo\nDesbloqueado!",
        "Nuevo Cubo\nDesbloqueado!",
        "Nouveau Cube\nDébloqué !",
        "新的方块已解锁！"
    };

    public static string[] cLST_POPUP_MSG_FAILED_TO_SHARE = new string[]
    {
        "Failed to Share!",
        "Partilha falhada!",
        "Partilha falhada!",
        "Compartir falló",
        "Echec du partage !",
        "分享失败！"
    };

    public static string[] cLST_POPUP_MSG_SCORE_SHARED = new string[]
    {
        "Score shared!",
        "Pontuação partilhada!",
        "Pontuação partilhada!",
        "Resultados compartidos",
        "Score partagé !",
        "分数已分享！"
    };

    public static string[] cLST_POPUP_MSG_FREE_ORBS = new string[]
    {
        "Free orbs",
        "Esferas grátis",
        "Esferas grátis",
        "Orbes gratis",
        "Orbes gratuits",
        "免费球球"
    };

    public static string[] cLST_POPUP_TITLE_OOPS = new string[]
    {
        "oops!",
        "oops!",
        "oops!",
        "oops",
        "oops!",
        "oops!"
    };

    /// <summary>
    /// Each language places its own line breaks to fit the popup's width.
    /// </summary>
    public static string[] cLST_POPUP_MSG_PLEASE_TRY_AGAIN_LATER = new string[]
    {
        "please try\nagain later...",
        "por favor\ntenta mais\ntarde...",
        "por favor\ntente mais\ntarde...",
        "por favor\nintentarlo más tarde...",
        "merci de\nréessayer\nplus tard...",
        "一会儿再\n试试吧..."
    };

    public static string[] cLST_POPUP_TITLE_ERROR = new string[]
    {
        "error",
        "erro",
        "erro",
        "erro",
        "erreur",
        "错误"
    };

    public static string[] cLST_POPUP_MSG_TRANSACTION_FAILED = new string[]
    {
        "transaction\nfailed!",
        "a compra falhou!",
        "a compra falhou!",
        "falló la compra",
        "transaction\néchouée !",
        "交易失败！"
    };

    public static string[] cLST_POPUP_TITLE_ALERT = new string[]
    {
        "alert",
        "alerta",
        "alerta",
        "alerta",
        "alerte",
        "警告"
    };

    /// <summary>
    /// Shares the same six-entry order as every other table, so a language index valid for
    /// cLST_COUNTRY is valid here.
    /// </summary>
    public static string[] cLST_POPUP_MSG_TRANSACTIONS_HAVE_BEEN_RESTORED = new string[]
    {
        "transactions \nrestored!",
        "as compras foram\nrecuperadas!",
        "as compras foram\nrecuperadas!",
        "compra restaurado",
        "transaction\nrestaurée !",
        "交易已恢复"
    };
    //--
}
