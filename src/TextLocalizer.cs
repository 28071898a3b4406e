/*
 * Sets the text of the UILabel on this GameObject once, when the object starts, choosing a fixed
 * string from two keys: the mText value set for this instance and the string in
 * PawPatrol_Globals.RegionPrefix. Start switches first on mText to pick the phrase, then on the
 * region string to pick that phrase's wording. Every phrase block lists the same eight region
 * strings and ends in a default that repeats the English wording, so an unlisted region falls back
 * to English. RegionPrefix must already hold its final value when Start runs, because nothing here
 * applies the text again afterwards.
 */
using UnityEngine;



/// <summary>
/// Needs a UILabel on the same GameObject; one instance drives one label, and the phrase it shows
/// is set per instance through mText.
/// </summary>
public class TextLocalizer : MonoBehaviour
{
    /// <summary>
    /// Chooses which phrase this instance shows. As a public field on a MonoBehaviour, Unity
    /// serializes it and lets it be set in the Inspector. A value that matches no case in Start
    /// leaves the label's current text unchanged, because the outer switch has no default.
    /// </summary>
    public LocalizableText mText;

    /// <summary>
    /// Unity calls Start once, before this component's first Update, and only once the component is
    /// enabled. The text is fixed at that moment: a later change to RegionPrefix or mText does not
    /// reach the label, since nothing in this class runs the lookup again.
    /// </summary>
    void Start()
    {     
        // Looks only on this same GameObject, not on parents or children. If no UILabel is there,
        // the first assignment to thisText.text throws, so the label component is a precondition
        // for this script.
        UILabel thisText = this.gameObject.GetComponent<UILabel>();
        // The outer switch picks the phrase and each case holds a complete inner switch on the
        // region. A new phrase therefore needs its own eight region cases plus a default; without
        // that default, a region with no case would leave the label's text as it was.
        switch (mText)
        {

            // Every outer case has this same shape: an inner switch that assigns thisText.text
            // exactly once, then a break.
            case LocalizableText.THE_BAY:
                // RegionPrefix is matched as an exact, case-sensitive string, so "english" or
                // "English " misses the English case and lands in the default. A null RegionPrefix
                // also lands in the default, since a C# string switch sends null there when no
                // case names it.
                switch (PawPatrol_Globals.RegionPrefix)
                {
                    // In every block the English case and the default hold identical text, so a
                    // change to the English wording has to be made in both places.
                    case "English":
                        thisText.text = "THE BAY";
                        break;
                    case "Dutch":
                        thisText.text = "DE BAAI";
                        break;
                    case "German":
                        thisText.text = "DIE BUCHT";
                        break;
					case "Portuguese":
						thisText.text = "A Baía da Aventura";
						break;
					case "Russian":
						thisText.text = "Бухта";
						break;
					case "Italian":
						thisText.text = "La baia";
						break;
					case "Spanish":
						thisText.text = "La Bahía";
						break;
					// Spanish and Mexican are distinct region strings. In this block they share
					// the wording, but SKIP, LOOKOUT, PLAY_AGAIN, ENTER_NUMBERS and NEW_DOWNTOWN
					// give them different text, so keeping both cases lets either change on its
					// own.
					case "Mexican":
						thisText.text = "La Bahía";
						break;
					// Reached for any region string not listed above, for example "French" or a
					// lowercase "german"; the label then shows the English wording.
					default:
                        thisText.text = "THE BAY";
                        break;
                }
                // Ends the THE_BAY case. C# does not let one case fall through into the next, so
                // each outer case needs its own break after the inner switch.
                break;
            case LocalizableText.THE_TRAIN:
                switch (PawPatrol_Globals.RegionPrefix)
                {
                    case "English":
                        thisText.text = "THE TRAIN";
                        break;
                    case "Dutch":
                        thisText.text = "DE TREIN";
                        break;
                    case "German":
                        thisText.text = "DER ZUG";
                        break;
					case "Portuguese":
						thisText.text = "O TREM";
						break;
					case "Russian":
						thisText.text = "Поезд";
						break;
					case "Italian":
						thisText.text = "Il treno";
						break;
					case "Spanish":
						thisText.text = "El Tren";
						break;
					case "Mexican":
						thisText.text = "El Tren";
						break;
					default:
                        thisText.text = "THE TRAIN";
                        break;
                }
                break;
            // German writes the name without an apostrophe while English and Dutch keep it. Each
            // string is stored whole per language, so a change to the name has to be made in every
            // case.
            case LocalizableText.JAKES_MOUNTAIN:
                switch (PawPatrol_Globals.RegionPrefix)
                {
                    case "English":
                        thisText.text = "Jake's Mountain";
                        break;
                    case "Dutch":
                        thisText.text = "Jake's Berg";
                        break;
                    case "German":
                        thisText.text = "Jakes Berg";
                        break;
					case "Portuguese":
						thisText.text = "Montanha do Jake";
						break;
					case "Russian":
						thisText.text = "Гора Джейка";
						break;
					case "Italian":
						thisText.text = "La montagna di Jake";
						break;
					case "Spanish":
						thisText.text = "La Montaña de Jake";
						break;
					case "Mexican":
						thisText.text = "La Montaña de Jake";
						break;
					default:
                        thisText.text = "Jake's Mountain";
                        break;
                }
                break;
            // Holds only the place name. The longer announcement is a separate key, NEW_DOWNTOWN,
            // and its German wording for the place differs from this one, so the two keys are
            // edited separately.
            case LocalizableText.DOWNTOWN:
                switch (PawPatrol_Globals.RegionPrefix)
                {
                    case "English":
                        thisText.text = "Downtown";
                        break;
                    case "Dutch":
                        thisText.text = "Centrum";
                        break;
                    case "German":
                        thisText.text = "In der Stadt";
                        break;
					case "Portuguese":
						thisText.text = "Centro da Cidade";
						break;
					case "Russian":
						thisText.text = "Центр города";
						break;
					case "Italian":
						thisText.text = "Centro città";
						break;
					case "Spanish":
						thisText.text = "Centro de la Ciudad";
						break;
					case "Mexican":
						thisText.text = "Centro de la Ciudad";
						break;
					default:
                        thisText.text = "Downtown";
                        break;
                }
                break;
			// The English wording and the default contain a \n, which forces a line break inside
			// the label; the other languages have no \n and so no forced break.
			case LocalizableText.ICE_OR_SNOW:
				switch (PawPatrol_Globals.RegionPrefix)
				{
				case "English":
						// The apostrophe here is the typographic ’ character, not the ASCII one,
						// and the default line uses the same character.
						thisText.text = "Ice or snow,\nthey’re ready to go!";
					break;
					case "Dutch":
						thisText.text = "IJs of sneeuw, ze zijn er klaar voor!";
						break;
					case "German":
						thisText.text = "Sie sind immer bereit, auch wenn's friert und schneit!";
						break;
					case "Portuguese":
						thisText.text = "Gelo ou neve, eles estão sempre prontos!";
						break;
					case "Russian":
						thisText.text = "Сквозь снег и лёд, помощь придёт.";
						break;
					case "Italian":
						thisText.text = "Con il ghiaccio o con la neve, sono sempre pronti a partire!";
						break;
					case "Spanish":
						thisText.text = "Hielo o Nieve, ¡Estan preparados!";
						break;
					case "Mexican":
						thisText.text = "Hielo o Nieve, ¡Estan preparados!";
						break;
					default:
						thisText.text = "Ice or snow,\nthey’re ready to go!";
					break;
				}
				break;
			// A multi-paragraph announcement: every language separates three blocks with \n\n,
			// which puts a blank line between them.
			case LocalizableText.NEW_DOWNTOWN:
                switch (PawPatrol_Globals.RegionPrefix)
                {
                    case "English":
                        thisText.text = "A brand-new level: DOWNTOWN\n\nPlay as the newest member of the PAW Patrol: EVEREST!\n\nPLUS: Two brand-new mini-games!";
                        break;
                    case "Dutch":
                        thisText.text = "Een gloednieuw level: HET CENTRUM!\n\nSpeel als het nieuwste lid van de PAW Patrol: EVEREST!\n\nPLUS: twee gloednieuwe minigames!";
                        break;
                    case "German":
                        thisText.text = "Ein brandneues Level: INNENSTADT!\n\nSpiele als neuestes Mitglied der PAW Patrol: EVEREST!\n\nUND: 2 brandneue Minispiele!";
                        break;
					case "Portuguese":
						thisText.text = "Um novo nível: CENTRO DA CIDADE!\n\nJogue como o mais novo membro da Patrulha Canina: EVEREST!\n\nMAIS: Dois mini-jogos novos!";
						break;
					case "Russian":
						thisText.text = "Новый уровень: ЦЕНТР ГОРОДА!\n\nИграй за нового щенка Эвереста!\n\nПЛЮС: Две новые мини-игры!";
						break;
					case "Italian":
						thisText.text = "Un livello nuovo di zecca: CENTRO CITTÀ!\n\nGioca nel ruolo del membro più giovane di PAW Patrol: EVEREST!\n\nIN PIÙ: Due mini-giochi nuovi di zecca!";
						break;
					case "Spanish":
						thisText.text = "Con un nuevo nivel ¡EL CENTRO DE LA CIUDAD!\n\nJuega con el nuevo miembro de La Patrulla Canina: ¡Everest!\n\nCon: ¡Dos mini-juegos!";
						break;
					// Differs from the Spanish string only in the team name in the middle
					// paragraph, so any other change to this message must be made in both cases.
					case "Mexican":
						thisText.text = "Con un nuevo nivel ¡EL CENTRO DE LA CIUDAD!\n\nJuega con el nuevo miembro de Paw Patrol: ¡Everest!\n\nCon: ¡Dos mini-juegos!";
						break;
					default:
                        thisText.text = "A brand-new level: DOWNTOWN\n\nPlay as the newest member of the PAW Patrol: EVEREST!\n\nPLUS: Two brand-new mini-games!";
                        break;
                }
                break;
            case LocalizableText.PARENTS_ONLY_AREA:
                switch (PawPatrol_Globals.RegionPrefix)
                {
                    case "English":
                        thisText.text = "PARENTS ONLY AREA";
                        break;
                    case "Dutch":
                        thisText.text = "UITSLUITEND VOOR OUDERS";
                        break;
                    case "German":
                        thisText.text = "ELTERNBEREICH";
                        break;
					case "Portuguese":
						thisText.text = "EXCLUSIVO PARA OS PAIS";
						break;
					case "Russian":
						thisText.text = "ТОЛЬКО ДЛЯ РОДИТЕЛЕЙ";
						break;
					case "Italian":
						thisText.text = "AREA DEDICATA AI GENITORI";
						break;
					case "Spanish":
						thisText.text = "ÁREA DE PADRES";
						break;
					case "Mexican":
						thisText.text = "ÁREA DE PADRES";
						break;
					default:
                        thisText.text = "PARENTS ONLY AREA";
                        break;
                }
                break;
            // Every wording here ends in a colon and contains no digits; the label holds only the
            // prompt text.
            case LocalizableText.ENTER_NUMBERS:
                switch (PawPatrol_Globals.RegionPrefix)
                {
                    case "English":
                        thisText.text = "To access, please enter the numbers:";
                        break;
                    case "Dutch":
                        thisText.text = "Om toegang te krijgen, vul je deze cijfers in:";
                        break;
                    case "German":
                        thisText.text = "Bitte die Ziffern eingeben, um Zugang zu erhalten:";
                        break;
					case "Portuguese":
						thisText.text = "Para acessar, insira os números:";
						break;
					case "Russian":
						thisText.text = "Чтобы войти, введите цифры:";
						break;
					case "Italian":
						thisText.text = "Per accedere, è necessario digitare i seguenti numeri:";
						break;
					case "Spanish":
						thisText.text = "Para acceder, por favor introduce estos números:";
						break;
					// Mexican uses a different verb from Spanish in this prompt, so the two region
					// strings give different text.
					case "Mexican":
						thisText.text = "Para acceder, por favor digita estos números:";
						break;
					default:
                        thisText.text = "To access, please enter the numbers:";
                        break;
                }
                break;
            // Only the caption text is set; this class runs no purchase logic.
            case LocalizableText.RESTORE_PURCHASES:
                switch (PawPatrol_Globals.RegionPrefix)
                {
                    case "English":
                        thisText.text = "Restore Purchases";
                        break;
                    case "Dutch":
                        thisText.text = "Aankopen herstellen";
                        break;
                    case "German":
                        thisText.text = "Käufe wiederherstellen";
                        break;
					case "Portuguese":
						thisText.text = "Restaurar Compras";
						break;
					case "Russian":
						thisText.text = "Восстановить покупки";
						break;
					case "Italian":
						thisText.text = "Ripristinare gli acquisti";
						break;
					case "Spanish":
						thisText.text = "Restaurar Compras";
						break;
					case "Mexican":
						thisText.text = "Restaurar Compras";
						break;
					default:
                        thisText.text = "Restore Purchases";
                        break;
                }
                break;
            case LocalizableText.SKIP:
                switch (PawPatrol_Globals.RegionPrefix)
                {
                    case "English":
                        thisText.text = "SKIP";
                        break;
                    case "Dutch":
                        thisText.text = "OVERSLAAN";
                        break;
                    case "German":
                        thisText.text = "ÜBERSPRINGEN";
                        break;
					case "Portuguese":
						thisText.text = "PULAR";
						break;
					case "Russian":
						thisText.text = "Пропустить";
						break;
					case "Italian":
						thisText.text = "Salta";
						break;
					case "Spanish":
						thisText.text = "Saltar";
						break;
					// Worked case: mText = SKIP with RegionPrefix "Mexican" enters the outer SKIP
					// case, then this inner case, and the label shows "Saltear". With "Spanish" it
					// shows "Saltar", and with an unlisted prefix such as "French" it shows
					// "SKIP".
					case "Mexican":
						thisText.text = "Saltear";
						break;
					default:
                        thisText.text = "SKIP";
                        break;
                }
                break;
            case LocalizableText.PLAY:
                switch (PawPatrol_Globals.RegionPrefix)
                {
                    case "English":
                        thisText.text = "PLAY";
                        break;
                    case "Dutch":
                        thisText.text = "SPELEN";
                        break;
                    case "German":
                        // The wording need not match the key name: for PLAY the German text is
                        // START.
                        thisText.text = "START";
                        break;
					case "Portuguese":
						thisText.text = "JOGAR";
						break;
					case "Russian":
						thisText.text = "Играть";
						break;
					case "Italian":
						thisText.text = "Gioca";
						break;
					case "Spanish":
						thisText.text = "Jugar";
						break;
					case "Mexican":
						thisText.text = "Jugar";
						break;
					default:
                        thisText.text = "PLAY";
                        break;
                }
                break;
            case LocalizableText.CREDITS:
                switch (PawPatrol_Globals.RegionPrefix)
                {
                    case "English":
                        thisText.text = "CREDITS";
                        break;
                    case "Dutch":
                        // Dutch and English carry the same text, yet both cases are listed, so
                        // either can change without affecting the other.
                        thisText.text = "CREDITS";
                        break;
                    case "German":
                        thisText.text = "MITWIRKENDE";
                        break;
					case "Portuguese":
						thisText.text = "CRÉDITOS";
						break;
					case "Russian":
						thisText.text = "Авторы";
						break;
					case "Italian":
						thisText.text = "Credits";
						break;
					case "Spanish":
						thisText.text = "Créditos";
						break;
					case "Mexican":
						thisText.text = "Créditos";
						break;
					default:
                        thisText.text = "CREDITS";
                        break;
                }
                break;

            case LocalizableText.PRIVACY:
                switch (PawPatrol_Globals.RegionPrefix)
                {
                    case "English":
                        thisText.text = "PRIVACY";
                        break;
                    case "Dutch":
                        thisText.text = "PRIVACYBELEID";
                        break;
                    case "German":
                        thisText.text = "DATENSCHUTZ";
                        break;
					case "Portuguese":
						thisText.text = "PRIVACIDADE";
						break;
					case "Russian":
						thisText.text = "Конфиденциальность";
						break;
					case "Italian":
						thisText.text = "Privacy";
						break;
					case "Spanish":
						thisText.text = "Privacidad";
						break;
					case "Mexican":
						thisText.text = "Privacidad";
						break;
					default:
                        thisText.text = "PRIVACY";
                        break;
                }
                break;

            // PRIVACY and PRIVACY_POLICY give the same Dutch and German text but different text in
            // the other languages, so merging the two keys would change those languages' wording.
            case LocalizableText.PRIVACY_POLICY:
                switch (PawPatrol_Globals.RegionPrefix)
                {
                    case "English":
                        thisText.text = "PRIVACY POLICY";
                        break;
                    case "Dutch":
                        thisText.text = "PRIVACYBELEID";
                        break;
                    case "German":
                        thisText.text = "DATENSCHUTZ";
                        break;
					case "Portuguese":
						thisText.text = "POLÍTICA DE PRIVACIDADE";
						break;
					case "Russian":
						thisText.text = "Политика конфиденциальности";
						break;
					case "Italian":
						thisText.text = "Informativa sulla Privacy";
						break;
					case "Spanish":
						thisText.text = "Política de Privacidad";
						break;
					case "Mexican":
						thisText.text = "Política de Privacidad";
						break;
					default:
                        thisText.text = "PRIVACY POLICY";
                        break;
                }
                break;
            // Portuguese, Italian, Spanish and Mexican keep the same abbreviation as English,
            // while Dutch, German and Russian use their own terms.
            case LocalizableText.EULA:
                switch (PawPatrol_Globals.RegionPrefix)
                {
                    case "English":
                        thisText.text = "EULA";
                        break;
                    case "Dutch":
                        thisText.text = "GEBRUIKSRECHTOVEREENKOMST";
                        break;
                    case "German":
                        thisText.text = "AGB";
                        break;
					case "Portuguese":
						thisText.text = "EULA";
						break;
					case "Russian":
						thisText.text = "Лицензионное соглашение";
						break;
					case "Italian":
						thisText.text = "EULA";
						break;
					case "Spanish":
						thisText.text = "EULA";
						break;
					case "Mexican":
						thisText.text = "EULA";
						break;
					default:
                        thisText.text = "EULA";
                        break;
                }
                break;

            // Only the question is shown. This class handles no input, so the answer to it is
            // dealt with outside this file.
            case LocalizableText.DELETE_GAME:
                switch (PawPatrol_Globals.RegionPrefix)
                {
                    case "English":
                        thisText.text = "Delete game?";
                        break;
                    case "Dutch":
                        thisText.text = "Spel wissen?";
                        break;
                    case "German":
                        thisText.text = "Spiel löschen?";
                        break;
					case "Portuguese":
						thisText.text = "Deseja deletar o jogo?";
						break;
					case "Russian":
						thisText.text = "Удалить игру?";
						break;
					case "Italian":
						thisText.text = "Cancellare il gioco?";
						break;
					case "Spanish":
						thisText.text = "¿Quieres borrar un juego?";
						break;
					case "Mexican":
						thisText.text = "¿Quieres borrar un juego?";
						break;
					default:
                        thisText.text = "Delete game?";
                        break;
                }
                break;
            case LocalizableText.ARE_YOU_SURE:
                switch (PawPatrol_Globals.RegionPrefix)
                {
                    case "English":
                        thisText.text = "Are you sure?";
                        break;
                    case "Dutch":
                        thisText.text = "Weet je het zeker?";
                        break;
                    case "German":
                        thisText.text = "Bist du dir sicher?";
                        break;
					case "Portuguese":
						thisText.text = "Você tem certeza?";
						break;
					case "Russian":
						thisText.text = "Вы уверены?";
						break;
					case "Italian":
						thisText.text = "Sei sicuro?";
						break;
					case "Spanish":
						thisText.text = "¿Estás seguro?";
						break;
					case "Mexican":
						thisText.text = "¿Estás seguro?";
						break;
					default:
                        thisText.text = "Are you sure?";
                        break;
                }
                break;
            // Dutch and German give the same text but stay separate cases, like the other shared
            // wordings in this method.
            case LocalizableText.YES:
                switch (PawPatrol_Globals.RegionPrefix)
                {
                    case "English":
                        thisText.text = "YES";
                        break;
                    case "Dutch":
                        thisText.text = "JA";
                        break;
                    case "German":
                        thisText.text = "JA";
                        break;
					case "Portuguese":
						thisText.text = "SIM";
						break;
					case "Russian":
						thisText.text = "Да";
						break;
					case "Italian":
						thisText.text = "Sì";
						break;
					case "Spanish":
						thisText.text = "Sí";
						break;
					case "Mexican":
						thisText.text = "Sí";
						break;
					default:
                        thisText.text = "YES";
                        break;
                }
                break;
            case LocalizableText.NO:
                switch (PawPatrol_Globals.RegionPrefix)
                {
                    case "English":
                        thisText.text = "NO";
                        break;
                    case "Dutch":
                        thisText.text = "NEE";
                        break;
                    case "German":
                        thisText.text = "NEIN";
                        break;
					case "Portuguese":
						thisText.text = "NÃO";
						break;
					case "Russian":
						thisText.text = "Нет";
						break;
					case "Italian":
						thisText.text = "No";
						break;
					case "Spanish":
						thisText.text = "No";
						break;
					case "Mexican":
						thisText.text = "No";
						break;
					default:
                        thisText.text = "NO";
                        break;
                }
                break;

            case LocalizableText.DONE:
                switch (PawPatrol_Globals.RegionPrefix)
                {
                    case "English":
                        thisText.text = "DONE";
                        break;
                    case "Dutch":
                        thisText.text = "KLAAR";
                        break;
                    case "German":
                        thisText.text = "FERTIG";
                        break;
					case "Portuguese":
						thisText.text = "FEITO";
						break;
					case "Russian":
						thisText.text = "Готово";
						break;
					case "Italian":
						thisText.text = "Fatto";
						break;
					case "Spanish":
						thisText.text = "Hecho";
						break;
					case "Mexican":
						thisText.text = "Hecho";
						break;
					default:
                        thisText.text = "DONE";
                        break;
                }
                break;

            case LocalizableText.LOOKOUT:
                switch (PawPatrol_Globals.RegionPrefix)
                {
                    case "English":
                        thisText.text = "LOOKOUT";
                        break;
                    case "Dutch":
                        thisText.text = "UITKIJK";
                        break;
                    case "German":
                        thisText.text = "ZENTRALE";
                        break;
					case "Portuguese":
						thisText.text = "FAROL";
						break;
					case "Russian":
						thisText.text = "На Базу";
						break;
					case "Italian":
						thisText.text = "Vedetta";
						break;
					case "Spanish":
						thisText.text = "Lugares";
						break;
					case "Mexican":
						// Spanish and Mexican get different words for this key; each region's
						// string is chosen on its own rather than copied from a related region.
						thisText.text = "Vigilar";
						break;
					default:
                        thisText.text = "LOOKOUT";
                        break;
                }
                break;
            case LocalizableText.PLAY_AGAIN:
                switch (PawPatrol_Globals.RegionPrefix)
                {
                    case "English":
                        thisText.text = "PLAY AGAIN";
                        break;
                    case "Dutch":
                        thisText.text = "OPNIEUW SPELEN";
                        break;
                    case "German":
                        thisText.text = "NOCHMAL";
                        break;
					case "Portuguese":
						thisText.text = "JOGAR NOVAMENTE";
						break;
					case "Russian":
						thisText.text = "Сначала";
						break;
					case "Italian":
						thisText.text = "Gioca di nuovo";
						break;
					case "Spanish":
						thisText.text = "Jugar Otra Vez";
						break;
					case "Mexican":
						// Another key where Mexican and Spanish differ, here "Jugar Nuevamente"
						// against "Jugar Otra Vez".
						thisText.text = "Jugar Nuevamente";
						break;
					default:
                        thisText.text = "PLAY AGAIN";
                        break;
                }
                break;
			case LocalizableText.PUPS_BADGES:
				switch (PawPatrol_Globals.RegionPrefix)
				{
				case "English":
						thisText.text = "Pups Badges";
						break;
					case "Dutch":
						thisText.text = "Puppybadges";
						break;
					case "German":
						thisText.text = "Welpen Abzeichen";
						break;
					case "Portuguese":
						thisText.text = "Crachá dos Filhotes";
						break;
					case "Russian":
						thisText.text = "Значки Щенков";
						break;
					case "Italian":
						thisText.text = "Tesserini per i cuccioli";
						break;
					case "Spanish":
						thisText.text = "Insignias de los Cachorros";
						break;
					case "Mexican":
						thisText.text = "Insignias de los Cachorros";
						break;
					default:
						thisText.text = "Pups Badges";
						break;
				}
				break;
			case LocalizableText.SELECT_A_PUP:
				switch (PawPatrol_Globals.RegionPrefix)
				{
				case "English":
						thisText.text = "SELECT A PUP";
						break;
					case "Dutch":
						thisText.text = "KIES EEN PUP";
						break;
					case "German":
						thisText.text = "WÄHLE EINEN WELPEN";
						break;
					case "Portuguese":
						thisText.text = "ESCOLHA UM FILHOTE";
						break;
					case "Russian":
						thisText.text = "Выбрать щенка";
						break;
					case "Italian":
						thisText.text = "Seleziona un cucciolo";
						break;
					case "Spanish":
						thisText.text = "Selecciona un Cachorro";
						break;
					case "Mexican":
						thisText.text = "Selecciona un Cachorro";
						break;
					default:
						thisText.text = "SELECT A PUP";
						break;
				}
				break;
			// Casing differs between keys, for example RESUME in title case and SELECT_A_PUP in
			// capitals. The case is written into the strings themselves; nothing in this method
			// changes it.
			case LocalizableText.RESUME:
				switch (PawPatrol_Globals.RegionPrefix)
				{
				case "English":
						thisText.text = "Resume";
						break;
					case "Dutch":
						thisText.text = "Verdergaan";
						break;
					case "German":
						thisText.text = "Weiter";
						break;
					case "Portuguese":
						thisText.text = "Retomar";
						break;
					case "Russian":
						thisText.text = "Восстановить";
						break;
					case "Italian":
						thisText.text = "Riprendi";
						break;
					case "Spanish":
						thisText.text = "Continuar";
						break;
					case "Mexican":
						thisText.text = "Continuar";
						break;
					default:
						thisText.text = "Resume";
						break;
				}
				break;
		}


    }

    /// <summary>
    /// Unity calls this every frame, and its body is empty, so the label's text is set only by
    /// Start.
    /// </summary>
    void Update()
    {

    }
}
