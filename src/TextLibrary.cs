/*
 * Builds one translated string table per supported language and hands one out by two-letter code.
 * Every table has 32 entries in the same order, and the TEXT_ fields are indices into them, so
 * entry 7 is the loading text in each language. Initialize must run before GetLibrary, which keeps
 * only the chosen table and clears the other six static fields.
 */
using UnityEngine;

public class TextLibrary : MonoBehaviour
{
	/// <summary>
	/// Each field stays null until Initialize fills it, and GetLibrary clears all but one.
	/// </summary>
	public static string[] textLibraryES;
	public static string[] textLibraryEN;
	public static string[] textLibraryDE;
	public static string[] textLibraryFR;
	public static string[] textLibraryIT;
	public static string[] textLibraryPT;
	public static string[] textLibraryTR;

	/// <summary>
	/// The ids are plain static ints used as array indices; each must stay below 32, the length of
	/// every table, and a new string needs one entry added to all seven tables at the same position
	/// so the ids stay aligned.
	/// </summary>
	public static int TEXT_HELP = 0;
	public static int TEXT_ABOUT_US = 1;
	public static int TEXT_SAVE_GAME = 2;
	public static int TEXT_YES = 3;
	public static int TEXT_NO = 4;
	public static int TEXT_ACCEPT = 5;
	public static int TEXT_CANCEL = 6;
	public static int TEXT_LOADING = 7;
	public static int TEXT_BACK_MENU = 8;
	public static int TEXT_WANT_TO_EXIT = 9;
	public static int TEXT_GAME_OVER = 10;
	/// <summary>
	/// Some entries, such as 11, end in a space in some tables but not in others, so text placed
	/// after them gets different spacing per language.
	/// </summary>
	public static int TEXT_LEVEL = 11;
	public static int TEXT_TOUCH_SCREEN = 12;
	public static int TEXT_START = 13;
	public static int TEXT_CONTINUE = 14;
	public static int TEXT_MORE_GAMES = 15;
	public static int TEXT_RETRY = 16;
	public static int TEXT_SOUND_ON = 17;
	public static int TEXT_SOUND_OFF = 18;
	public static int TEXT_BACK = 19;
	public static int TEXT_OPTION_ABOUT_US = 20;
	public static int TEXT_STAGE = 21;
	public static int TEXT_CLEAR = 22;
	public static int TEXT_NEW_MISSION = 23;
	public static int TEXT_MISSION_COMPLETED = 24;
	public static int TEXT_MISSION_FAIL = 25;
	public static int TEXT_TUTORIAL_MOVE = 26;
	public static int TEXT_TUTORIAL_RUSH = 27;
	public static int TEXT_TUTORIAL_SLASH = 28;
	public static int TEXT_TUTORIAL_KEEP = 29;
	public static int TEXT_TUTORIAL_TARGET = 30;
	public static int TEXT_VALUE_STORE = 31;

	/// <summary>
	/// Holds the table last chosen by GetLibrary; TextManager keeps the same reference.
	/// </summary>
	private static string[] library;
	/// <summary>
	/// Makes Initialize build the tables only once; later calls return without refilling fields
	/// that GetLibrary has cleared.
	/// </summary>
	private static bool isInitialized = false;
	
		public static void Initialize ()
		{
				if (!isInitialized) {
						isInitialized = true;
			
						// English table, also the fallback for any code GetLibrary does not
						// recognize; index 0 is an empty entry in every table.
						textLibraryEN = new string[] {
								string.Empty,
								"An original game from Ixvenix Wars.\n\nProduced and programmed by:\nAlex Doe.\n\nGrafics:\nSam Roe.\n\nCopyright Ixvenix Wars.\n\nhttps://www.studio.example/\n\nvisit our facebook webpage.",
								"Save Game ", 
								"Yes", 
								"No", 
								"Accept", 
								"Cancel", 
								"Loading...", 
								"Back to main menu", 
								"Quit", 
								"Game Over", 
								"Level ",
								"Touch the screen",
								"Start",
								"Continue", 
								"More Games",
								"Retry", 
								"Sound ON", 
								"Sound OFF", 
								"Back", 
								"About us",
								"Stage",
								"clear!",
								"New achievement\nassigned",
								"Achievement Unlocked!",
								"Achievement fail!",
								"Turn your terminal\nto move the\ncharacter.",
								"To avoid nearby\nobjects press the\ndodge button.",
								"Slide your finger across\nthe screen\nor just tap\nto make\nthe character attack.",
								"Hold down the\nscreen to keep\nthe character\nattack position.",
								"Catching a mission(?)\nObjectives to fulfill\nwill appear and also\nthe time to complete them.",
								"If you liked this game, please give us five star so we can continue developing and improving. Thank you."
				
						};

						// Spanish table, chosen for "es", in the same 32-entry order as English.
						textLibraryES = new string[] {
								string.Empty,  
								"Un juego original de\n\nIxvenix Wars.\n\n\nProducido y programado por:\n\nAlex Doe\n\nSam Roe\n\n\nGraficos:\n\nSam Roe\nRobin Moe\n\n\nCopyright Ixvenix Wars 2013.\n\n\n\nhttps://www.studio.example/\n\n\nVisita nuestra página WEB", 
								"Guardar Partida", 
								"Si", 
								"No", 
								"Aceptar", 
								"Cancelar", 
								"Cargando...", 
								"Ser devorado", 
								"Salir de la aplicación", 
								"Juego Terminado", 
								"Nivel ",
								"Toca la pantalla",
								"Comenzar", 
								"Continuar", 
								"Más Juegos", 
								"Reintentarlo", 
								"Activar sonido", 
								"Desactivar sonido", 
								"Volver", 
								"Créditos",
								"¡Nivel",
								"completado!",
								"Nuevo logro asignado",
								"Logro desbloqueado!",
								"Logro fallado!",
								"Gira tu terminal\npara mover al\npersonaje.",
								"Para evitar objetos\nmuy cercanos pulsa el\nbotón de esquivar.",
								"Desliza tu dedo por\nla pantalla\no simplemente pulsa\npara hacer\nque el personaje ataque.",
								"Mantén pulsada la\npantalla para que el\npersonaje mantenga la\nposición de ataque.",
								"Al coger una misión (?)\naparecerán los objetivos\na cumplir y el tiempo\npara conseguirlo.",
								" Si te ha gustado este juego, por favor, danos cinco estrellas para que podamos seguir desarrollando y mejorando. Muchas gracias."
				
						};

						
						// German table, chosen for "de".
						textLibraryDE = new string[] {
								string.Empty,  
								"\n\nEin originelles Spiel\n\nIxvenix Wars.\n\n\nProduziert und programmiert von:\n\nAlex Doe\n\nSam Roe\n\n\nGrafik :\n\nJordan\nPoe\n\nSam Roe\n\n\nCopyright Ixvenix Wars\n2012.\n\n\n\nhttps://www.studio.example/\n\n\nBesuchen Sie unsere Website b", 
								"Spiel speichern", 
								"Ja", 
								"Nein", 
								"Stimme zu", 
								"Abbrechen", 
								"Laden", 
								"Zurück zum Hauptmenü", 
								"Beenden", 
								"Game Over", 
								"Ebene",
								"Berühren Sie den Bildschirm",
								"Start",
								"Continue", 
								"Mehr Spiele", 
								"Retry", 
								"Ton an", 
								"Ton aus", 
								"Rückkehr", 
								"Wir über uns",
								"Level",
								"beendet!",
								"Neue Mission\nzugewiesen ",
								"Mission erfüllt!",
								"Mission scheitern!",
								"Verwandeln Sie\nIhr Terminal,\num den Charakter\nzu bewegen.",
								"Um nahe Objekte\nzu verhindern\ndrücken Sie die\nTaste ausweichen.",
								"Schieben Sie\nIhren Finger\nüber den Bildschirm,\num den Charakter\nAngriff zu machen.",
								"Halten Sie den Bildschirm,\num den Charakter Angriff\nPosition zu halten.",
								"Wenn Sie eine Mission\nzu übernehmen (?)\nErscheinen, die Ziele und\nZeit zu erfüllen,\num es zu bekommen.",
								"Wenn Sie dieses Spiel gefallen hat, geben Sie uns bitte fünf Sterne, damit wir auch weiterhin zu entwickeln, die Entwicklung einer Verbesserung Thank you."
				
						};

			
						// Italian table, chosen for "it".
						textLibraryIT = new string[] {
								string.Empty,  
								"\n\nUn gioco originale \n\nIxvenix Wars.\n\n\nProdotto e programmato da:\n\nAlex Doe\n\nSam Roe\n\n\nGrafica:\n\nJordan\nPoe\n\nSam Roe\n\n\nCopyright Ixvenix Wars\n2012.\n\n\n\nhttps://www.studio.example/\n\n\nVisitate il nostro sito ", 
								"Salva gioco", 
								"Sì", 
								"No", 
								"Accettare", 
								"Cancel", 
								"Carico", 
								"Torna al menù principale", 
								"Fuori", 
								"Gioco finito", 
								"Livello",
								"Toccare lo schermo",
								"Start",
								"Continua", 
								"Giochi di più", 
								"Retry", 
								"Suono", 
								"Nessun suono", 
								"Ritorno", 
								"Chi siamo",
								"Livello",
								"completato!",
								"Nuova missione\nassegnata",
								"Missione compiuta!",
								"Missione incomplete!",
								"Trasformate il vostro\nterminale per muovere\nil personaggio.",
								"Per evitare che oggetti\nvicini premere il\npulsante dodge.",
								"Far scorrere il\ndito sullo schermo per\nrendere l'attacco carattere.",
								"Tenere premuto lo schermo\nper mantenere la posizione\ndi attacco carattere.",
								"Quando si prende una missione (?)\nSembra soddisfare gli\nobiettivi e il\ntempo per farlo.",
								"Se ti è piaciuto questo gioco, vi preghiamo di darci cinque stelle, in modo che possiamo continuare a sviluppare lo sviluppo di un miglioramento. Grazie"
				
						};

						
						// French table, chosen for "fr".
						textLibraryFR = new string[] {
								string.Empty,  
								"\n\nUn jeu original\n\nIxvenix Wars.\n\n\nProduit et programmé par:\n\nAlex Doe\n\nSam Roe\n\n\nGraphisme :\n\nJordan\nPoe\n\nSam Roe\n\n\nCopyright Ixvenix Wars\n2012.\n\n\n\nhttps://www.studio.example/\n\n\nVisitez notre site web", 
								"Sauver jeu", 
								"Oui", 
								"Non", 
								"Accepter", 
								"Annuler", 
								"Chargement", 
								"Revenir au menu principal", 
								"Arrêter de fumer", 
								"Jeu Fini", 
								"Niveau",
								"Toucher l'écran",
								"Démarrer",
								"Continuer", 
								"Jeux plus", 
								"Réessayer", 
								"Sonore sur", 
								"Son désactivé", 
								"Retour", 
								"A propos de nous",
								"Niveau",
								"terminé!",
								"Nouvelle réalisation\nattribué",
								"Mission accomplie!",
								"Mission incomplète!",
								"Tournez votre\nterminal pour déplacer\nle personnage.",
								"Pour empêcher\nles objets à proximité\nappuyez sur le bouton d'esquive.",
								"Faites glisser\nvotre doigt sur\nl'écran pour faire\nl'attaque de caractère.",
								"Maintenez enfoncée\nla touche l'écran pour\ngarder la position\nd'attaque caractère.",
								"Lorsque vous\nprenez une mission (?)\nSemblent répondre à des\nobjectifs et des\ndélais pour l'obtenir.",
								"Si vous aimez ce jeu, merci de nous donner cinq étoiles pour que nous puissions continuer à développer l'élaboration d'une amélioration de Merci."
				
						};
			
			
						// Portuguese table, chosen for "pt".
						textLibraryPT = new string[] {
								string.Empty,  
								"\n\nUm jogo original\n\nIxvenix Wars.\n\n\nProduzido e programado por:\n\nAlex Doe\n\nSam Roe\n\n\nGraficos:\n\nJordan\nPoe\n\nSam Roe\n\n\nCopyright Ixvenix Wars\n2012.\n\n\n\nhttps://www.studio.example/\n\n\nVisite o nosso site", 
								"Salvar progresso", 
								"Sim", 
								"Não", 
								"Aceitar", 
								"Cancelar", 
								"Loading", 
								"Volta ao menu principal", 
								"Sair", 
								"Jogo Terminou", 
								"Nível",
								"Toque na tela",
								"Jogar",
								"Continuar", 
								"Mais jogos", 
								"Tentar novamente", 
								"Som ativa", 
								"Sem som", 
								"Retorno", 
								"Sobre nós",
								"Nível",
								"concluída!",
								"Nova missão\natribuída",
								"Missão cumprida!",
								"Missão incompleta!",
								"Transforme o seu\nterminal para mover\no personagem.",
								"Para evitar objetos\npróximos pressione\no botão de esquiva.",
								"Deslize o dedo sobre\na tela para fazer\no personagem atacar.",
								"Mantenha a tela\npara manter a\nposição de ataque\ndo personagem.",
								"Quando você toma\numa missão (?)\nAparece para cumprir\nos objectivos e\ntempo para obtê-lo.",
								"Se você gostou deste jogo, por favor, dê-nos de cinco estrelas, para que possamos continuar a desenvolver desenvolver um melhorando Obrigado."
				
						};

			
						// Turkish table, chosen for "tr"; for this code FontManager also swaps in
						// its default fonts.
						textLibraryTR = new string[] {
								string.Empty,  
								"Bir Ixvenix Wars Oyunu..\n\nAlex Doe tarafından:\nhazırlanıp sunuldu.\n\nGrafikler:\nSam Roe.\n\nTüm hakları Ixvenix Wars!a aittir. 2010.\n\nwww.studio.example\n\nfacebook sayfamızı ziyaret edin.", 
								"Kaydet ", 
								"Evet", 
								"Hayır", 
								"Kabul Et", 
								"Vazgeç", 
								"Yükleniyor...", 
								"Ana Menüye dön", 
								"Çıkış", 
								"Oyun bitti",
								"Seviye",
								"Ekrana Dokunun",
								"Başla", 
								"Devam et,", 
								"daha fazla oyun", 
								"Yeniden dene", 
								"Ses AÇIK", 
								"Ses KAPALI", 
								"Geri", 
								"Hakkımızda",
								"Bölüm",
								"Bitti!",
								"Yeni Başarı\nAtandı",
								"Başarı kazanıldı!",
								"Başarı kazanılamadı!",
								"Karakteri yürütmek için\nterminali\ndöndürün.",
								"Yakındaki objelerden\nkaçınmak için\nkaçınma tuşuna basın.",
								"Parmağınızı yavaşça\nekran üzerinde kaydırarak\nkarakterinizi saldırmasını sağlayın.",
								"Karakteri saldırı pozisyonunda tutmak için\nEkranın altına\ntutmayı\nunutmayın.",
								"Görevden kazandıklarınız(?)\nbelirecek ve\nonları tamamlamak için\nsüreniz olacak..",
								"Bu oyunu sevdim, biz bir İyileştirme, gelişmekte geliştirmeye devam böylece bize beş yıldızlı veriniz. Teşekkür ederim"
				
						};
				}
		}
	
		/// <summary>
		/// Returns the table for a code and nulls the other six fields. Because Initialize never
		/// rebuilds them, a later call with a different code returns null: GetLibrary("de")
		/// followed by GetLibrary("fr") yields null for the second call, while repeating "de" still
		/// returns the German table.
		/// </summary>
		public static string[] GetLibrary (string language)
		{
				// The comparison is exact and case-sensitive, so "ES" or "es-ES" falls through to
				// English, as does a null code.
				if (language == "es") {
						library = textLibraryES; 
						textLibraryEN = null; 
						textLibraryPT = null; 
						textLibraryFR = null;
						textLibraryDE = null;
						textLibraryIT = null;
						textLibraryTR = null;
				}
				else if (language == "de") {
						library = textLibraryDE; 
						textLibraryEN = null; 
						textLibraryPT = null; 
						textLibraryFR = null;
						textLibraryES = null;
						textLibraryIT = null;
						textLibraryTR = null;
				}
				else if (language == "fr") {
						library = textLibraryFR; 
						textLibraryEN = null; 
						textLibraryPT = null; 
						textLibraryES = null;
						textLibraryDE = null;
						textLibraryIT = null;
						textLibraryTR = null;
				}
				else if (language == "pt") {
						library = textLibraryPT; 
						textLibraryEN = null; 
						textLibraryES = null; 
						textLibraryFR = null;
						textLibraryDE = null;
						textLibraryIT = null;
						textLibraryTR = null;
				}
				else if (language == "it") {
						library = textLibraryIT; 
						textLibraryEN = null; 
						textLibraryPT = null; 
						textLibraryFR = null;
						textLibraryDE = null;
						textLibraryES = null;
						textLibraryTR = null;
				}
				else if (language == "tr") {
						library = textLibraryTR; 
						textLibraryEN = null; 
						textLibraryPT = null; 
						textLibraryFR = null;
						textLibraryDE = null;
						textLibraryES = null;
						textLibraryIT = null;
				}
				else {
						// Only this branch keeps textLibraryEN, and it serves every unrecognized
						// code.
						library = textLibraryEN; 
						textLibraryES = null; 
						textLibraryPT = null; 
						textLibraryFR = null;
						textLibraryDE = null;
						textLibraryIT = null;
						textLibraryTR = null;
				}
				// The same array is stored in library and returned, so callers share it rather
				// than receive a copy.
				return library;
		}
	
}
