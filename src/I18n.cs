/*
 * Maps each Portuguese launcher string to its text in the active language, using one lookup table
 * that is filled once. The static constructor first picks a language index from a lang= line in
 * launcher.ini, or else from the system UI culture, and then loads the table. Field initializers
 * run before the constructor body, so Codes and D already exist when it runs. Callers pass the
 * Portuguese literal to T, which uses the current Lang to pick a slot from the matching array.
 * Every array follows the order of Codes, so the language index, its Names entry and its slot in
 * each array line up.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

// Textos do launcher. O idioma e uma chave em launcher.ini (lang=...) e o padrao vem do
// idioma do sistema. Chave unica: o texto em portugues. Traducao que falta nao quebra nada:
// T devolve o portugues.
static class I18n
{
    /// <summary>
    /// Position in this array is the language number stored in Lang and the slot read from every
    /// table array. Slot 0 is Portuguese and slot 1 is English, which the constructor uses as its
    /// fallback. Reordering or inserting a code shifts every translation, so each array in D would
    /// have to change in step. Matching against this array is exact and case-sensitive: "pt"
    /// matches, but "PT" and "pt-BR" do not.
    /// </summary>
    public static readonly string[] Codes = new string[]{ "pt", "en", "es", "fr", "de", "it" };
    /// <summary>
    /// Display labels kept parallel to Codes: Names[i] is the language whose code is Codes[i] and
    /// whose translations sit in slot i of each table array. Both arrays therefore need the same
    /// length and order. Each name is written in its own language rather than translated through T.
    /// </summary>
    public static readonly string[] Names = new string[]{ "Português (Brasil)", "English", "Español", "Français", "Deutsch", "Italiano" };

    /// <summary>
    /// Index into Codes of the active language, set once by the static constructor and read on
    /// every T call. Any access to a static member runs the constructor first, so an outside write
    /// always lands after the constructor's choice and overrides it. Strings already fetched keep
    /// the old language. T treats 0 and negative values as Portuguese. A value at or beyond six
    /// would index past the end of a translation array.
    /// </summary>
    public static int Lang;

    /// <summary>
    /// Keys are the exact Portuguese text, compared with the default ordinal, case-sensitive
    /// comparer. Accents, trailing spaces, colons, three-dot ellipses and newlines all count, so
    /// "Perfil" and "Perfil:" are separate entries. Each value holds one string per language in
    /// Codes order, and slot 0 repeats the key.
    /// </summary>
    static readonly Dictionary<string, string[]> D = new Dictionary<string, string[]>();

    /// <summary>
    /// Runs once, before the first use of any static member of the class. The language is chosen
    /// first and the table is filled after it. T is only reachable once this has finished, so no
    /// lookup ever sees a half-filled table.
    /// </summary>
    static I18n()
    {
        // Stays null unless the ini supplies a value, which lets the system culture take over
        // below.
        string iso = null;
        // Any failure while locating or reading the ini is swallowed by the empty catch and leaves
        // iso as it was. The launcher then falls back to the system language instead of failing
        // type initialization.
        try
        {
            // The ini is resolved against the application's base directory, not the current
            // working directory. A launch from a shortcut or console with another working folder
            // still reads the same file.
            string ini = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "launcher.ini");
            if (File.Exists(ini))
            {
                // The whole file is read and every line is scanned. The loop does not stop at the
                // first match, so when the file holds several lang= lines, the last one wins.
                string[] lines = File.ReadAllLines(ini);
                for (int i = 0; i < lines.Length; i++)
                {
                    string ln = lines[i];
                    // Only lines that begin exactly with lowercase "lang=" at column zero count,
                    // so "Lang=fr" and " lang=fr" are ignored. Substring(5) drops the five prefix
                    // characters and Trim removes surrounding whitespace: "lang= fr " yields "fr".
                    // A bare "lang=" yields an empty string, which the next step treats as no
                    // setting.
                    if (ln.StartsWith("lang=")) iso = ln.Substring(5).Trim();
                }
            }
        }
        catch { }
        // Only reached when the ini gave nothing usable. TwoLetterISOLanguageName reduces a
        // culture to its language, so pt-BR and pt-PT both give "pt" and de-AT gives "de".
        // Regional variants therefore share one table slot.
        if (string.IsNullOrEmpty(iso)) iso = System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
        // Example: "fr" is found at index 3, while "ja" is not found and gives -1. An ini value
        // that is set but unknown, such as "xx", does not fall back to the system culture, because
        // the empty check above has already passed. It goes straight to the English default.
        int idx = Array.IndexOf(Codes, iso);
        Lang = idx >= 0 ? idx : 1; // indisponivel -> ingles
        // Entries are assigned through the indexer rather than Add. A key written twice keeps the
        // later array instead of throwing inside the type initializer, which would make every
        // later use of the class fail. Slots follow Codes order: pt, en, es, fr, de, it.
        D[@"(padrão)"] = new string[]{ @"(padrão)", @"(default)", @"(predeterminado)", @"(par défaut)", @"(Standard)", @"(predefinito)" };
        // The ratio and the numbers keep the same form in every slot and only the words in
        // parentheses change. A caller cannot tell the options apart by parsing the translated
        // text any more reliably than by the Portuguese.
        D[@"16:9 - nativo (recomendado)"] = new string[]{ @"16:9 - nativo (recomendado)", @"16:9 - native (recommended)", @"16:9 - nativo (recomendado)", @"16:9 - natif (recommandé)", @"16:9 - nativ (empfohlen)", @"16:9 - nativo (consigliato)" };
        D[@"4:3 - iPad (corta as laterais)"] = new string[]{ @"4:3 - iPad (corta as laterais)", @"4:3 - iPad (crops the sides)", @"4:3 - iPad (recorta los lados)", @"4:3 - iPad (coupe les côtés)", @"4:3 - iPad (schneidet die Seiten ab)", @"4:3 - iPad (taglia i lati)" };
        // The percent sign is plain text here. T does no formatting, so the sign reaches the
        // caller unchanged in every language.
        D[@"Automática (% da tela)"] = new string[]{ @"Automática (% da tela)", @"Automatic (% of screen)", @"Automática (% de la pantalla)", @"Automatique (% de l'écran)", @"Automatisch (% des Bildschirms)", @"Automatica (% dello schermo)" };
        // Differs from "Personalizada:" and "Personalizado" further down only in its ending. Each
        // is its own key, so a caller must pass exactly the variant it shows.
        D[@"Personalizada..."] = new string[]{ @"Personalizada...", @"Custom...", @"Personalizada...", @"Personnalisée...", @"Benutzerdefiniert...", @"Personalizzata..." };
        D[@"Jogo"] = new string[]{ @"Jogo", @"Game", @"Juego", @"Jeu", @"Spiel", @"Gioco" };
        D[@"Avançado"] = new string[]{ @"Avançado", @"Advanced", @"Avanzado", @"Avancé", @"Erweitert", @"Avanzate" };
        D[@"Controles"] = new string[]{ @"Controles", @"Controls", @"Controles", @"Commandes", @"Steuerung", @"Controlli" };
        // The ellipsis is three periods, not a single ellipsis character, and the key matches only
        // that spelling.
        D[@"Pasta..."] = new string[]{ @"Pasta...", @"Folder...", @"Carpeta...", @"Dossier...", @"Ordner...", @"Cartella..." };
        D[@"Importar IPA..."] = new string[]{ @"Importar IPA...", @"Import IPA...", @"Importar IPA...", @"Importer l'IPA...", @"IPA importieren...", @"Importa IPA..." };
        D[@"Perfil"] = new string[]{ @"Perfil", @"Profile", @"Perfil", @"Profil", @"Profil", @"Profilo" };
        // Unlike the plain "Perfil" key above, this one includes the colon. The French slot puts a
        // space before the colon, so the colon belongs inside the translated text and a caller
        // cannot simply append it after lookup.
        D[@"Perfil:"] = new string[]{ @"Perfil:", @"Profile:", @"Perfil:", @"Profil :", @"Profil:", @"Profilo:" };
        // Keeps the ellipsis, so it is a different key from "Novo perfil" further down.
        D[@"Novo perfil..."] = new string[]{ @"Novo perfil...", @"New profile...", @"Nuevo perfil...", @"Nouveau profil...", @"Neues Profil...", @"Nuovo profilo..." };
        D[@"Mostrar o nome do perfil no jogo"] = new string[]{ @"Mostrar o nome do perfil no jogo", @"Show the profile name in the game", @"Mostrar el nombre del perfil en el juego", @"Afficher le nom du profil dans le jeu", @"Profilnamen im Spiel anzeigen", @"Mostra il nome del profilo nel gioco" };
        // Inside a verbatim string, "" stands for one double-quote character, so the key contains
        // Jogador in quotes. The key stops mid-sentence with a trailing space after "até ". T
        // matches only this exact fragment, so any text placed after it needs its own lookup, such
        // as the next entry.
        D[@"O nome substitui ""Jogador"" no menu (até "] = new string[]{ @"O nome substitui ""Jogador"" no menu (até ", @"The name replaces ""Player"" in the menu (up to ", @"El nombre sustituye a ""Jugador"" en el menú (hasta ", @"Le nom remplace ""Joueur"" dans le menu (jusqu'à ", @"Der Name ersetzt ""Spieler"" im Menü (bis zu ", @"Il nome sostituisce ""Giocatore"" nel menu (fino a " };
        // A regular literal rather than a verbatim one, so \n here is a real line break. The same
        // characters in an @ string would be a backslash and an n and would not match. The leading
        // space and the closing parenthesis are part of the key.
        D[" caracteres).\nCada perfil tem o seu próprio save."] = new string[]{ " caracteres).\nCada perfil tem o seu próprio save.", " characters).\nEach profile has its own save.", " caracteres).\nCada perfil tiene su propio guardado.", " caractères).\nChaque profil a sa propre sauvegarde.", " Zeichen).\nJedes Profil hat seinen eigenen Spielstand.", " caratteri).\nOgni profilo ha il proprio salvataggio." };
        D[@"Abrir pasta do save"] = new string[]{ @"Abrir pasta do save", @"Open save folder", @"Abrir carpeta de guardado", @"Ouvrir le dossier de sauvegarde", @"Speicherordner öffnen", @"Apri cartella salvataggi" };
        D[@"Backup do save"] = new string[]{ @"Backup do save", @"Save backup", @"Copia del guardado", @"Sauvegarde de secours", @"Spielstand-Backup", @"Backup del salvataggio" };
        D[@"Fazer backup"] = new string[]{ @"Fazer backup", @"Create backup", @"Hacer copia", @"Créer une copie", @"Backup erstellen", @"Crea backup" };
        D[@"Restaurar backup..."] = new string[]{ @"Restaurar backup...", @"Restore backup...", @"Restaurar copia...", @"Restaurer une copie...", @"Backup wiederherstellen...", @"Ripristina backup..." };
        // The French and English slots hold the same word. Identical values in several slots are
        // fine, because lookup goes by key, never by translated value.
        D[@"Opções"] = new string[]{ @"Opções", @"Options", @"Opciones", @"Options", @"Optionen", @"Opzioni" };
        D[@"Tela cheia (F11 alterna)"] = new string[]{ @"Tela cheia (F11 alterna)", @"Fullscreen (F11 toggles)", @"Pantalla completa (F11 alterna)", @"Plein écran (F11 bascule)", @"Vollbild (F11 schaltet um)", @"Schermo intero (F11 alterna)" };
        // The non-Portuguese slots all hold the same unaccented word. Without this entry, those
        // languages would get "Áudio" back, accent included, since T returns the key when nothing
        // matches.
        D[@"Áudio"] = new string[]{ @"Áudio", @"Audio", @"Audio", @"Audio", @"Audio", @"Audio" };
        // The key without the ellipsis. It sits apart from "Novo perfil...", so the two labels can
        // be translated separately.
        D[@"Novo perfil"] = new string[]{ @"Novo perfil", @"New profile", @"Nuevo perfil", @"Nouveau profil", @"Neues Profil", @"Nuovo profilo" };
        D[@"Nome do perfil (aparece no jogo):"] = new string[]{ @"Nome do perfil (aparece no jogo):", @"Profile name (shown in the game):", @"Nombre del perfil (aparece en el juego):", @"Nom du profil (affiché dans le jeu) :", @"Profilname (wird im Spiel angezeigt):", @"Nome del profilo (appare nel gioco):" };
        D[@"Criar"] = new string[]{ @"Criar", @"Create", @"Crear", @"Créer", @"Erstellen", @"Crea" };
        D[@"Cancelar"] = new string[]{ @"Cancelar", @"Cancel", @"Cancelar", @"Annuler", @"Abbrechen", @"Annulla" };
        // The period is part of the key. Dropping it at a call site makes T return the Portuguese
        // sentence in every language, without any error.
        D[@"Informe um nome válido."] = new string[]{ @"Informe um nome válido.", @"Enter a valid name.", @"Introduzca un nombre válido.", @"Saisissez un nom valide.", @"Geben Sie einen gültigen Namen ein.", @"Inserisci un nome valido." };
        // Another fragment that ends in an open parenthesis after "máximo ". Its closing piece is
        // the next key, which has no newline and so cannot be served by the " caracteres).\n..."
        // entry above.
        D[@"O nome é longo demais para aparecer no jogo (máximo "] = new string[]{ @"O nome é longo demais para aparecer no jogo (máximo ", @"The name is too long to show in the game (maximum ", @"El nombre es demasiado largo para mostrarse en el juego (máximo ", @"Le nom est trop long pour s'afficher dans le jeu (maximum ", @"Der Name ist zu lang für die Anzeige im Spiel (maximal ", @"Il nome è troppo lungo per essere mostrato nel gioco (massimo " };
        D[@" caracteres)."] = new string[]{ @" caracteres).", @" characters).", @" caracteres).", @" caractères).", @" Zeichen).", @" caratteri)." };
        // The trailing space is part of the key. In French the space before the colon is also kept
        // ("Profil créé : ").
        D[@"Perfil criado: "] = new string[]{ @"Perfil criado: ", @"Profile created: ", @"Perfil creado: ", @"Profil créé : ", @"Profil erstellt: ", @"Profilo creato: " };
        D[@"Controle (gamepad)"] = new string[]{ @"Controle (gamepad)", @"Controller (gamepad)", @"Mando (gamepad)", @"Manette (gamepad)", @"Controller (Gamepad)", @"Controller (gamepad)" };
        D[@"Ativar suporte (XInput / DirectInput)"] = new string[]{ @"Ativar suporte (XInput / DirectInput)", @"Enable support (XInput / DirectInput)", @"Activar compatibilidad (XInput / DirectInput)", @"Activer la prise en charge (XInput / DirectInput)", @"Unterstützung aktivieren (XInput / DirectInput)", @"Abilita supporto (XInput / DirectInput)" };
        // Keys carry their own trailing colon, so a label key and a caption key with the same word
        // are independent.
        D[@"Zona morta:"] = new string[]{ @"Zona morta:", @"Dead zone:", @"Zona muerta:", @"Zone morte :", @"Totzone:", @"Zona morta:" };
        D[@"Teclado e mouse (emulam um controle)"] = new string[]{ @"Teclado e mouse (emulam um controle)", @"Keyboard and mouse (emulate a controller)", @"Teclado y ratón (emulan un mando)", @"Clavier et souris (émulent une manette)", @"Tastatur und Maus (emulieren einen Controller)", @"Tastiera e mouse (emulano un controller)" };
        D[@"Ativar teclado e mouse"] = new string[]{ @"Ativar teclado e mouse", @"Enable keyboard and mouse", @"Activar teclado y ratón", @"Activer clavier et souris", @"Tastatur und Maus aktivieren", @"Abilita tastiera e mouse" };
        D[@"Ação"] = new string[]{ @"Ação", @"Action", @"Acción", @"Action", @"Aktion", @"Azione" };
        // The digit stays the same in every language. Only the word for key changes, so "Tecla 1"
        // and "Tecla 2" need separate rows.
        D[@"Tecla 1"] = new string[]{ @"Tecla 1", @"Key 1", @"Tecla 1", @"Touche 1", @"Taste 1", @"Tasto 1" };
        D[@"Tecla 2"] = new string[]{ @"Tecla 2", @"Key 2", @"Tecla 2", @"Touche 2", @"Taste 2", @"Tasto 2" };
        // Distinct keys may share a translation: here the German slot is "Taste", and "Taste 1"
        // above also derives from it. Nothing in the table requires translated values to be
        // unique.
        D[@"Botão"] = new string[]{ @"Botão", @"Button", @"Botón", @"Bouton", @"Taste", @"Pulsante" };
        // Differs from "(padrão)" at the start of the table by capital letter and parentheses, so
        // each is looked up on its own.
        D[@"Padrão"] = new string[]{ @"Padrão", @"Default", @"Predeterminado", @"Par défaut", @"Standard", @"Predefinito" };
        D[@"Janela e resolução"] = new string[]{ @"Janela e resolução", @"Window and resolution", @"Ventana y resolución", @"Fenêtre et résolution", @"Fenster und Auflösung", @"Finestra e risoluzione" };
        D[@"Resolução da janela:"] = new string[]{ @"Resolução da janela:", @"Window resolution:", @"Resolución de la ventana:", @"Résolution de la fenêtre :", @"Fensterauflösung:", @"Risoluzione finestra:" };
        D[@"Personalizada:"] = new string[]{ @"Personalizada:", @"Custom:", @"Personalizada:", @"Personnalisée :", @"Benutzerdefiniert:", @"Personalizzata:" };
        D[@"Tamanho da janela:"] = new string[]{ @"Tamanho da janela:", @"Window size:", @"Tamaño de la ventana:", @"Taille de la fenêtre :", @"Fenstergröße:", @"Dimensione finestra:" };
        // The key starts with the percent sign and no leading space. The German slot drops the
        // article ("% Bildschirm"), so a slot's wording need not mirror the structure of the key.
        D[@"% da tela"] = new string[]{ @"% da tela", @"% of screen", @"% de la pantalla", @"% de l'écran", @"% Bildschirm", @"% dello schermo" };
        D[@"Renderização"] = new string[]{ @"Renderização", @"Rendering", @"Renderizado", @"Rendu", @"Darstellung", @"Rendering" };
        D[@"Proporção da tela:"] = new string[]{ @"Proporção da tela:", @"Aspect ratio:", @"Relación de aspecto:", @"Format d'écran :", @"Seitenverhältnis:", @"Proporzioni:" };
        D[@"Qualidade (supersampling):"] = new string[]{ @"Qualidade (supersampling):", @"Quality (supersampling):", @"Calidad (supermuestreo):", @"Qualité (supersampling) :", @"Qualität (Supersampling):", @"Qualità (supersampling):" };
        // The multiplier prefix is kept identical in all six slots. Only the descriptive part in
        // parentheses is translated.
        D[@"1x - nativo (mais rápido)"] = new string[]{ @"1x - nativo (mais rápido)", @"1x - native (fastest)", @"1x - nativo (más rápido)", @"1x - natif (le plus rapide)", @"1x - nativ (am schnellsten)", @"1x - nativo (più veloce)" };
        D[@"2x (recomendado)"] = new string[]{ @"2x (recomendado)", @"2x (recommended)", @"2x (recomendado)", @"2x (recommandé)", @"2x (empfohlen)", @"2x (consigliato)" };
        D[@"4x (pesado)"] = new string[]{ @"4x (pesado)", @"4x (heavy)", @"4x (pesado)", @"4x (lourd)", @"4x (aufwendig)", @"4x (pesante)" };
        D[@"Filtro de imagem:"] = new string[]{ @"Filtro de imagem:", @"Image filter:", @"Filtro de imagen:", @"Filtre d'image :", @"Bildfilter:", @"Filtro immagine:" };
        D[@"Gráficos"] = new string[]{ @"Gráficos", @"Graphics", @"Gráficos", @"Graphismes", @"Grafik", @"Grafica" };
        D[@"Efeitos"] = new string[]{ @"Efeitos", @"Effects", @"Efectos", @"Effets", @"Effekte", @"Effetti" };
        D[@"Aberração cromática nas batidas"] = new string[]{ @"Aberração cromática nas batidas", @"Chromatic aberration on crashes", @"Aberración cromática en los choques", @"Aberration chromatique lors des chocs", @"Chromatische Aberration bei Unfällen", @"Aberrazione cromatica negli urti" };
        D[@"Botões de toque na corrida"] = new string[]{ @"Botões de toque na corrida", @"Touch buttons in races", @"Botones táctiles en carrera", @"Boutons tactiles en course", @"Touch-Tasten im Rennen", @"Pulsanti touch in gara" };
        D[@"Câmera"] = new string[]{ @"Câmera", @"Camera", @"Cámara", @"Caméra", @"Kamera", @"Telecamera" };
        D[@"Câmera de perseguição"] = new string[]{ @"Câmera de perseguição", @"Chase camera", @"Cámara de persecución", @"Caméra de poursuite", @"Verfolgerkamera", @"Telecamera di inseguimento" };
        D[@"Posição e lente"] = new string[]{ @"Posição e lente", @"Position and lens", @"Posición y lente", @"Position et objectif", @"Position und Objektiv", @"Posizione e obiettivo" };
        D[@"Movimento nas curvas"] = new string[]{ @"Movimento nas curvas", @"Cornering sway", @"Movimiento en curvas", @"Mouvement en virage", @"Bewegung in Kurven", @"Movimento in curva" };
        // The unit in parentheses is kept in every language (m, degrees or ms in the rows below).
        // The numbers these labels describe are not touched by T.
        D[@"Distância extra (m)"] = new string[]{ @"Distância extra (m)", @"Extra distance (m)", @"Distancia extra (m)", @"Distance en plus (m)", @"Zusätzlicher Abstand (m)", @"Distanza extra (m)" };
        D[@"Altura extra (m)"] = new string[]{ @"Altura extra (m)", @"Extra height (m)", @"Altura extra (m)", @"Hauteur en plus (m)", @"Zusätzliche Höhe (m)", @"Altezza extra (m)" };
        D[@"Inclinação para baixo (graus)"] = new string[]{ @"Inclinação para baixo (graus)", @"Downward tilt (degrees)", @"Inclinación hacia abajo (grados)", @"Inclinaison vers le bas (degrés)", @"Neigung nach unten (Grad)", @"Inclinazione in basso (gradi)" };
        D[@"Abertura da lente (FOV)"] = new string[]{ @"Abertura da lente (FOV)", @"Field of view (FOV)", @"Campo de visión (FOV)", @"Champ de vision (FOV)", @"Sichtfeld (FOV)", @"Campo visivo (FOV)" };
        D[@"Giro nas curvas (graus)"] = new string[]{ @"Giro nas curvas (graus)", @"Swing in corners (degrees)", @"Giro en curvas (grados)", @"Pivot en virage (degrés)", @"Schwenk in Kurven (Grad)", @"Rotazione in curva (gradi)" };
        D[@"Deslize para fora (m)"] = new string[]{ @"Deslize para fora (m)", @"Slide to the outside (m)", @"Deslizamiento hacia fuera (m)", @"Glissement vers l'extérieur (m)", @"Versatz nach außen (m)", @"Scorrimento verso l'esterno (m)" };
        D[@"Atraso do movimento (ms)"] = new string[]{ @"Atraso do movimento (ms)", @"Movement delay (ms)", @"Retardo del movimiento (ms)", @"Retard du mouvement (ms)", @"Verzögerung (ms)", @"Ritardo del movimento (ms)" };
        D[@"Inclinação lateral (graus)"] = new string[]{ @"Inclinação lateral (graus)", @"Roll (degrees)", @"Inclinación lateral (grados)", @"Roulis (degrés)", @"Seitenneigung (Grad)", @"Rollio (gradi)" };
        // The whole sentence is the key. Changing even one character of the Portuguese wording at
        // the call site without the same change here makes T return Portuguese in every language,
        // and nothing reports it.
        D[@"Type 4 e Gran Turismo 3 usam a conta de câmera de cada jogo. Os valores acima são só uma aproximação: mexer neles passa para Personalizado."] = new string[]{ @"Type 4 e Gran Turismo 3 usam a conta de câmera de cada jogo. Os valores acima são só uma aproximação: mexer neles passa para Personalizado.", @"Type 4 and Gran Turismo 3 use each game's own camera math. The values above are only an approximation: changing them switches to Custom.", @"Type 4 y Gran Turismo 3 usan el cálculo de cámara de cada juego. Los valores de arriba son solo una aproximación: al cambiarlos pasa a Personalizado.", @"Type 4 et Gran Turismo 3 utilisent le calcul de caméra de chaque jeu. Les valeurs ci-dessus ne sont qu'une approximation : les modifier passe en Personnalisé.", @"Type 4 und Gran Turismo 3 nutzen die Kameraberechnung des jeweiligen Spiels. Die Werte oben sind nur eine Näherung: Ändern wechselt zu Benutzerdefiniert.", @"Type 4 e Gran Turismo 3 usano il calcolo della telecamera di ciascun gioco. I valori sopra sono solo un'approssimazione: modificandoli si passa a Personalizzato." };
        // Same rule as the sentence above: any rewording must be made in both the key and slot 0,
        // and the other five slots must keep six entries.
        D[@"Os valores somam à câmera original de cada carro. Zero em giro, deslize e inclinação lateral desliga o movimento. A câmera de para-choque não muda."] = new string[]{ @"Os valores somam à câmera original de cada carro. Zero em giro, deslize e inclinação lateral desliga o movimento. A câmera de para-choque não muda.", @"Values add to each car's original camera. Zero swing, slide and roll turns the movement off. The bumper camera does not change.", @"Los valores se suman a la cámara original de cada coche. Giro, deslizamiento e inclinación lateral en cero quitan el movimiento. La cámara de parachoques no cambia.", @"Les valeurs s'ajoutent à la caméra d'origine de chaque voiture. Pivot, glissement et roulis à zéro coupent le mouvement. La caméra pare-chocs ne change pas.", @"Die Werte kommen zur Originalkamera jedes Autos hinzu. Schwenk, Versatz und Neigung auf null schalten die Bewegung aus. Die Stoßstangenkamera bleibt.", @"I valori si sommano alla telecamera originale di ogni auto. Rotazione, scorrimento e rollio a zero tolgono il movimento. La telecamera sul paraurti non cambia." };
        D[@"Imagem"] = new string[]{ @"Imagem", @"Image", @"Imagen", @"Image", @"Bild", @"Immagine" };
        D[@"Cores:"] = new string[]{ @"Cores:", @"Colors:", @"Colores:", @"Couleurs :", @"Farben:", @"Colori:" };
        D[@"Type 4 - dia"] = new string[]{ @"Type 4 - dia", @"Type 4 - day", @"Type 4 - día", @"Type 4 - jour", @"Type 4 - Tag", @"Type 4 - giorno" };
        D[@"Leve"] = new string[]{ @"Leve", @"Light", @"Suave", @"Léger", @"Leicht", @"Leggero" };
        // Short state words such as this and "Leve" are whole keys too, so the same word used with
        // a colon or another case would need its own row.
        D[@"Desligado"] = new string[]{ @"Desligado", @"Off", @"Desactivado", @"Désactivé", @"Aus", @"Disattivato" };
        D[@"Virar à esquerda"] = new string[]{ @"Virar à esquerda", @"Steer left", @"Girar a la izquierda", @"Tourner à gauche", @"Nach links lenken", @"Sterza a sinistra" };
        D[@"Virar à direita"] = new string[]{ @"Virar à direita", @"Steer right", @"Girar a la derecha", @"Tourner à droite", @"Nach rechts lenken", @"Sterza a destra" };
        D[@"Acelerar"] = new string[]{ @"Acelerar", @"Accelerate", @"Acelerar", @"Accélérer", @"Gas geben", @"Accelera" };
        D[@"Frear / Ré"] = new string[]{ @"Frear / Ré", @"Brake / reverse", @"Frenar / marcha atrás", @"Freiner / marche arrière", @"Bremsen / Rückwärts", @"Frena / retromarcia" };
        // Mixed case is preserved per slot. T returns the stored text exactly and never changes
        // its case.
        D[@"Nitro / Boost"] = new string[]{ @"Nitro / Boost", @"Nitro / boost", @"Nitro / turbo", @"Nitro / boost", @"Nitro / Boost", @"Nitro / boost" };
        // The English slot drops the parenthesised word entirely. Slot text can be shorter than
        // the key.
        D[@"Derrapagem (Drift)"] = new string[]{ @"Derrapagem (Drift)", @"Drift", @"Derrape (drift)", @"Dérapage (drift)", @"Driften", @"Derapata (drift)" };
        D[@"Trocar câmera"] = new string[]{ @"Trocar câmera", @"Change camera", @"Cambiar cámara", @"Changer de caméra", @"Kamera wechseln", @"Cambia telecamera" };
        D[@"A preparação do jogo falhou."] = new string[]{ @"A preparação do jogo falhou.", @"Preparing the game failed.", @"La preparación del juego ha fallado.", @"La préparation du jeu a échoué.", @"Die Vorbereitung des Spiels ist fehlgeschlagen.", @"Preparazione del gioco non riuscita." };
        // Ends with a colon and a trailing space, so whatever follows is joined without extra
        // spacing. The French slot again spaces the colon.
        D[@"A preparação falhou: "] = new string[]{ @"A preparação falhou: ", @"Preparation failed: ", @"La preparación ha fallado: ", @"La préparation a échoué : ", @"Vorbereitung fehlgeschlagen: ", @"Preparazione non riuscita: " };
        D[@"Escolha o .ipa do Ridge Racer Slipstream."] = new string[]{ @"Escolha o .ipa do Ridge Racer Slipstream.", @"Choose the Ridge Racer Slipstream .ipa.", @"Elija el .ipa de Ridge Racer Slipstream.", @"Choisissez le .ipa de Ridge Racer Slipstream.", @"Wählen Sie die .ipa von Ridge Racer Slipstream.", @"Scegli il file .ipa di Ridge Racer Slipstream." };
        D[@"Jogo já preparado"] = new string[]{ @"Jogo já preparado", @"Game already prepared", @"Juego ya preparado", @"Jeu déjà préparé", @"Spiel bereits vorbereitet", @"Gioco già preparato" };
        D[@"A compilação falhou."] = new string[]{ @"A compilação falhou.", @"Compilation failed.", @"La compilación ha fallado.", @"La compilation a échoué.", @"Kompilieren fehlgeschlagen.", @"Compilazione non riuscita." };
        D[@"A geração do ridgeracer.exe falhou."] = new string[]{ @"A geração do ridgeracer.exe falhou.", @"Creating ridgeracer.exe failed.", @"No se pudo generar ridgeracer.exe.", @"La création de ridgeracer.exe a échoué.", @"Erstellen von ridgeracer.exe fehlgeschlagen.", @"Creazione di ridgeracer.exe non riuscita." };
        // A fragment that leaves a parenthesis open after "(código ". The parenthesis closes only
        // in a separate key, so the pieces balance only when they are used together.
        D[@"A tradução do código do jogo falhou (código "] = new string[]{ @"A tradução do código do jogo falhou (código ", @"Translating the game's code failed (code ", @"La traducción del código del juego ha fallado (código ", @"La traduction du code du jeu a échoué (code ", @"Übersetzen des Spielcodes fehlgeschlagen (Code ", @"Traduzione del codice del gioco non riuscita (codice " };
        D[@"Extraído: "] = new string[]{ @"Extraído: ", @"Extracted: ", @"Extraído: ", @"Extrait : ", @"Entpackt: ", @"Estratto: " };
        // Begins with a space and closes the parenthesis opened by an earlier fragment. The French
        // slot uses "Mo" where the others keep "MB".
        D[@" MB necessários para preparar o jogo)."] = new string[]{ @" MB necessários para preparar o jogo).", @" MB needed to prepare the game).", @" MB necesarios para preparar el juego).", @" Mo nécessaires pour préparer le jeu).", @" MB zum Vorbereiten des Spiels nötig).", @" MB necessari per preparare il gioco)." };
        // Begins with a space, so the text is a continuation after something placed before it. The
        // SHA-256 name is kept unchanged in every slot.
        D[@" veio danificado (o SHA-256 não confere). Tente de novo."] = new string[]{ @" veio danificado (o SHA-256 não confere). Tente de novo.", @" arrived damaged (SHA-256 does not match). Try again.", @" llegó dañado (el SHA-256 no coincide). Inténtelo de nuevo.", @" est arrivé endommagé (le SHA-256 ne correspond pas). Réessayez.", @" kam beschädigt an (SHA-256 stimmt nicht). Bitte erneut versuchen.", @" è arrivato danneggiato (lo SHA-256 non corrisponde). Riprovare." };
        // Starts with the closing parenthesis and a period, another continuation key whose opening
        // piece lives elsewhere.
        D[@"). Verifique a conexão com a internet e tente de novo."] = new string[]{ @"). Verifique a conexão com a internet e tente de novo.", @"). Check your internet connection and try again.", @"). Compruebe la conexión a internet e inténtelo de nuevo.", @"). Vérifiez la connexion internet et réessayez.", @"). Prüfen Sie die Internetverbindung und versuchen Sie es erneut.", @"). Controllare la connessione a internet e riprovare." };
        D[@"A pasta recomp não está ao lado do launcher. Extraia o zip do lançamento inteiro de novo."] = new string[]{ @"A pasta recomp não está ao lado do launcher. Extraia o zip do lançamento inteiro de novo.", @"The recomp folder is not next to the launcher. Extract the whole release zip again.", @"La carpeta recomp no está junto al launcher. Vuelva a extraer el zip completo.", @"Le dossier recomp n'est pas à côté du launcher. Extrayez de nouveau le zip complet.", @"Der Ordner recomp liegt nicht neben dem Launcher. Entpacken Sie das gesamte Zip erneut.", @"La cartella recomp non è accanto al launcher. Estrarre di nuovo l'intero zip." };
        D[@"A tradução do código do jogo falhou: algumas funções não puderam ser lidas. Este é o .ipa do Ridge Racer Slipstream?"] = new string[]{ @"A tradução do código do jogo falhou: algumas funções não puderam ser lidas. Este é o .ipa do Ridge Racer Slipstream?", @"Translating the game's code failed: some functions could not be read. Is this the Ridge Racer Slipstream .ipa?", @"La traducción del código del juego ha fallado: no se pudieron leer algunas funciones. ¿Es este el .ipa de Ridge Racer Slipstream?", @"La traduction du code du jeu a échoué : certaines fonctions sont illisibles. Est-ce bien le .ipa de Ridge Racer Slipstream ?", @"Übersetzen des Spielcodes fehlgeschlagen: Einige Funktionen konnten nicht gelesen werden. Ist das die .ipa von Ridge Racer Slipstream?", @"Traduzione del codice del gioco non riuscita: alcune funzioni non sono leggibili. È il .ipa di Ridge Racer Slipstream?" };
        // Trailing space is part of the key. The German slot ends in a colon and a space instead,
        // so word order around what follows may differ by language.
        D[@"Baixando "] = new string[]{ @"Baixando ", @"Downloading ", @"Descargando ", @"Téléchargement de ", @"Lade herunter: ", @"Download di " };
        D[@"Cancelado."] = new string[]{ @"Cancelado.", @"Cancelled.", @"Cancelado.", @"Annulé.", @"Abgebrochen.", @"Annullato." };
        D[@"Cancelando..."] = new string[]{ @"Cancelando...", @"Cancelling...", @"Cancelando...", @"Annulation...", @"Wird abgebrochen...", @"Annullamento..." };
        // No trailing space or punctuation, unlike "Baixando " and "Extraindo ", so it is not
        // meant to be followed directly by more text.
        D[@"Compilando"] = new string[]{ @"Compilando", @"Compiling", @"Compilando", @"Compilation", @"Kompilieren", @"Compilazione" };
        // Another fragment ending in a space. The text placed after it is not translated by this
        // entry.
        D[@"Espaço livre insuficiente em "] = new string[]{ @"Espaço livre insuficiente em ", @"Not enough free space on ", @"Espacio libre insuficiente en ", @"Espace libre insuffisant sur ", @"Nicht genug freier Speicher auf ", @"Spazio libero insufficiente su " };
        D[@"Esse arquivo não contém a versão armv7 do jogo."] = new string[]{ @"Esse arquivo não contém a versão armv7 do jogo.", @"This file does not contain the armv7 version of the game.", @"Este archivo no contiene la versión armv7 del juego.", @"Ce fichier ne contient pas la version armv7 du jeu.", @"Diese Datei enthält nicht die armv7-Version des Spiels.", @"Questo file non contiene la versione armv7 del gioco." };
        // Differs from "Extraindo... " further down only in the dots. The two rows are separate
        // and must each be kept.
        D[@"Extraindo "] = new string[]{ @"Extraindo ", @"Extracting ", @"Extrayendo ", @"Extraction de ", @"Entpacke ", @"Estrazione di " };
        D[@"Extraindo o jogo do IPA"] = new string[]{ @"Extraindo o jogo do IPA", @"Extracting the game from the IPA", @"Extrayendo el juego del IPA", @"Extraction du jeu depuis l'IPA", @"Spiel wird aus der IPA entpackt", @"Estrazione del gioco dall'IPA" };
        D[@"Gerando o ridgeracer.exe"] = new string[]{ @"Gerando o ridgeracer.exe", @"Creating ridgeracer.exe", @"Generando ridgeracer.exe", @"Création de ridgeracer.exe", @"ridgeracer.exe wird erstellt", @"Creazione di ridgeracer.exe" };
        D[@"Jogo pronto"] = new string[]{ @"Jogo pronto", @"Game ready", @"Juego listo", @"Jeu prêt", @"Spiel bereit", @"Gioco pronto" };
        D[@"Não consegui baixar "] = new string[]{ @"Não consegui baixar ", @"Could not download ", @"No se pudo descargar ", @"Impossible de télécharger ", @"Download fehlgeschlagen: ", @"Impossibile scaricare " };
        D[@"O compilador não iniciou."] = new string[]{ @"O compilador não iniciou.", @"The compiler did not start.", @"El compilador no se inició.", @"Le compilateur n'a pas démarré.", @"Der Compiler ist nicht gestartet.", @"Il compilatore non si è avviato." };
        // A long sentence key with a semicolon. As with every sentence key, the punctuation must
        // match the caller's text character for character.
        D[@"O código do jogo é traduzido e compilado a partir do seu IPA. Só acontece na primeira vez (e após atualizações); leva alguns minutos."] = new string[]{ @"O código do jogo é traduzido e compilado a partir do seu IPA. Só acontece na primeira vez (e após atualizações); leva alguns minutos.", @"The game's code is translated and compiled from your IPA. This only happens the first time (and after updates); it takes a few minutes.", @"El código del juego se traduce y compila a partir de su IPA. Solo ocurre la primera vez (y tras actualizaciones); tarda unos minutos.", @"Le code du jeu est traduit et compilé à partir de votre IPA. Cela n'arrive que la première fois (et après une mise à jour) et prend quelques minutes.", @"Der Spielcode wird aus Ihrer IPA übersetzt und kompiliert. Das passiert nur beim ersten Mal (und nach Updates) und dauert einige Minuten.", @"Il codice del gioco viene tradotto e compilato a partire dal tuo IPA. Succede solo la prima volta (e dopo gli aggiornamenti); richiede alcuni minuti." };
        D[@"O download de "] = new string[]{ @"O download de ", @"The download of ", @"La descarga de ", @"Le téléchargement de ", @"Der Download von ", @"Il download di " };
        D[@"O executável do jogo (RidgeRacerWithStickers) não foi encontrado. Escolha o .ipa do Ridge Racer Slipstream de novo."] = new string[]{ @"O executável do jogo (RidgeRacerWithStickers) não foi encontrado. Escolha o .ipa do Ridge Racer Slipstream de novo.", @"The game executable (RidgeRacerWithStickers) was not found. Choose the Ridge Racer Slipstream .ipa again.", @"No se encontró el ejecutable del juego (RidgeRacerWithStickers). Elija de nuevo el .ipa de Ridge Racer Slipstream.", @"L'exécutable du jeu (RidgeRacerWithStickers) est introuvable. Choisissez de nouveau le .ipa de Ridge Racer Slipstream.", @"Die Programmdatei des Spiels (RidgeRacerWithStickers) wurde nicht gefunden. Wählen Sie die .ipa von Ridge Racer Slipstream erneut.", @"L'eseguibile del gioco (RidgeRacerWithStickers) non è stato trovato. Scegli di nuovo il .ipa di Ridge Racer Slipstream." };
        D[@"O executável do jogo está danificado."] = new string[]{ @"O executável do jogo está danificado.", @"The game executable is damaged.", @"El ejecutable del juego está dañado.", @"L'exécutable du jeu est endommagé.", @"Die Programmdatei des Spiels ist beschädigt.", @"L'eseguibile del gioco è danneggiato." };
        // "" stands for a quote character in these verbatim strings, so each slot contains quoted
        // button labels. The German element is followed by a space before its comma, which is only
        // layout: the array still has six elements.
        D[@"Pasta do jogo não encontrada. Use ""Importar IPA..."" ou ""Pasta..."" para selecionar a pasta RidgeRacerWithStickers.app."] = new string[]{ @"Pasta do jogo não encontrada. Use ""Importar IPA..."" ou ""Pasta..."" para selecionar a pasta RidgeRacerWithStickers.app.", @"Game folder not found. Use ""Import IPA..."" or ""Folder..."" to select the RidgeRacerWithStickers.app folder.", @"No se encontró la carpeta del juego. Use ""Importar IPA..."" o ""Carpeta..."" para seleccionar RidgeRacerWithStickers.app.", @"Dossier du jeu introuvable. Utilisez ""Importer un IPA..."" ou ""Dossier..."" pour choisir RidgeRacerWithStickers.app.", @"Spielordner nicht gefunden. Wählen Sie RidgeRacerWithStickers.app über ""IPA importieren..."" oder ""Ordner...""." , @"Cartella del gioco non trovata. Usa ""Importa IPA..."" o ""Cartella..."" per scegliere RidgeRacerWithStickers.app." };
        D[@"Pausa / Menu"] = new string[]{ @"Pausa / Menu", @"Pause / menu", @"Pausa / menú", @"Pause / menu", @"Pause / Menü", @"Pausa / menu" };
        D[@"Preparando o compilador (só na primeira vez)"] = new string[]{ @"Preparando o compilador (só na primeira vez)", @"Setting up the compiler (first time only)", @"Preparando el compilador (solo la primera vez)", @"Préparation du compilateur (première fois seulement)", @"Compiler wird eingerichtet (nur beim ersten Mal)", @"Preparazione del compilatore (solo la prima volta)" };
        D[@"Preparando o jogo"] = new string[]{ @"Preparando o jogo", @"Preparing the game", @"Preparando el juego", @"Préparation du jeu", @"Spiel wird vorbereitet", @"Preparazione del gioco" };
        // All six slots are identical, so T returns the same title whatever Lang is.
        D[@"Ridge Racer Slipstream - Launcher"] = new string[]{ @"Ridge Racer Slipstream - Launcher", @"Ridge Racer Slipstream - Launcher", @"Ridge Racer Slipstream - Launcher", @"Ridge Racer Slipstream - Launcher", @"Ridge Racer Slipstream - Launcher", @"Ridge Racer Slipstream - Launcher" };
        D[@"Selecione a pasta RidgeRacerWithStickers.app"] = new string[]{ @"Selecione a pasta RidgeRacerWithStickers.app", @"Select the RidgeRacerWithStickers.app folder", @"Seleccione la carpeta RidgeRacerWithStickers.app", @"Sélectionnez le dossier RidgeRacerWithStickers.app", @"Wählen Sie den Ordner RidgeRacerWithStickers.app", @"Seleziona la cartella RidgeRacerWithStickers.app" };
        D[@"Selecione o IPA do Ridge Racer Slipstream v2.5.4"] = new string[]{ @"Selecione o IPA do Ridge Racer Slipstream v2.5.4", @"Select the Ridge Racer Slipstream v2.5.4 IPA", @"Seleccione el IPA de Ridge Racer Slipstream v2.5.4", @"Sélectionnez l'IPA de Ridge Racer Slipstream v2.5.4", @"Wählen Sie die IPA von Ridge Racer Slipstream v2.5.4", @"Seleziona l'IPA di Ridge Racer Slipstream v2.5.4" };
        // The letter C at the end is the same in every slot and is not a language code.
        D[@"Traduzindo o código do jogo para C"] = new string[]{ @"Traduzindo o código do jogo para C", @"Translating the game's code to C", @"Traduciendo el código del juego a C", @"Traduction du code du jeu en C", @"Spielcode wird nach C übersetzt", @"Traduzione del codice del gioco in C" };
        D[@"Menus e progresso"] = new string[]{ @"Menus e progresso", @"Menus and progress", @"Menús y progreso", @"Menus et progression", @"Menüs und Fortschritt", @"Menu e progressi" };
        // The wording of several slots here is shortened relative to the Portuguese. There is no
        // length rule in the table, only the six-slot layout.
        D[@"Remover anúncios, Facebook e pop-ups de venda"] = new string[]{ @"Remover anúncios, Facebook e pop-ups de venda", @"Remove ads, Facebook and sales pop-ups", @"Quitar anuncios, Facebook y ventanas de venta", @"Retirer pubs, Facebook et offres", @"Werbung, Facebook und Angebote entfernen", @"Rimuovi pubblicità, Facebook e offerte" };
        D[@"Sem dicas de tutorial nos menus"] = new string[]{ @"Sem dicas de tutorial nos menus", @"No tutorial hints in the menus", @"Sin consejos de tutorial en los menús", @"Pas d'aides du tutoriel dans les menus", @"Keine Tutorial-Hinweise in den Menüs", @"Nessun suggerimento del tutorial nei menu" };
        D[@"Carros e melhorias chegam na hora"] = new string[]{ @"Carros e melhorias chegam na hora", @"Cars and upgrades arrive instantly", @"Coches y mejoras llegan al instante", @"Voitures et améliorations immédiates", @"Autos und Upgrades sofort", @"Auto e potenziamenti immediati" };
        D[@"HUD da corrida"] = new string[]{ @"HUD da corrida", @"Race HUD", @"HUD de carrera", @"ATH de course", @"Renn-HUD", @"HUD di gara" };
        D[@"Mostrar o HUD"] = new string[]{ @"Mostrar o HUD", @"Show the HUD", @"Mostrar el HUD", @"Afficher le HUD", @"HUD anzeigen", @"Mostra il HUD" };
        D[@"Modelo:"] = new string[]{ @"Modelo:", @"Preset:", @"Modelo:", @"Modèle :", @"Vorlage:", @"Modello:" };
        D[@"Original"] = new string[]{ @"Original", @"Original", @"Original", @"Original", @"Original", @"Originale" };
        D[@"Estilo Type 4"] = new string[]{ @"Estilo Type 4", @"Type 4 style", @"Estilo Type 4", @"Style Type 4", @"Type-4-Stil", @"Stile Type 4" };
        // The masculine form, a third key next to "Personalizada..." and "Personalizada:". The
        // German slot is "Eigene", not the "Benutzerdefiniert" used by the others.
        D[@"Personalizado"] = new string[]{ @"Personalizado", @"Custom", @"Personalizado", @"Personnalisé", @"Eigene", @"Personalizzato" };
        D[@"Elemento (marcado = visível)"] = new string[]{ @"Elemento (marcado = visível)", @"Element (ticked = visible)", @"Elemento (marcado = visible)", @"Élément (coché = visible)", @"Element (Haken = sichtbar)", @"Elemento (spuntato = visibile)" };
        // An abbreviated key with a period and a percent sign, both of which must match exactly.
        D[@"Tam. %"] = new string[]{ @"Tam. %", @"Size %", @"Tam. %", @"Taille %", @"Größe %", @"Dim. %" };
        D[@"Posição"] = new string[]{ @"Posição", @"Position", @"Posición", @"Position", @"Platzierung", @"Posizione" };
        D[@"Tempos de volta"] = new string[]{ @"Tempos de volta", @"Lap times", @"Tiempos de vuelta", @"Temps au tour", @"Rundenzeiten", @"Tempi sul giro" };
        D[@"Aviso de tempo"] = new string[]{ @"Aviso de tempo", @"Lap time popup", @"Aviso de tiempo", @"Annonce du temps", @"Zeiteinblendung", @"Avviso del tempo" };
        D[@"Velocímetro"] = new string[]{ @"Velocímetro", @"Speedometer", @"Velocímetro", @"Compteur", @"Tacho", @"Tachimetro" };
        D[@"Minimapa"] = new string[]{ @"Minimapa", @"Minimap", @"Minimapa", @"Mini-carte", @"Minikarte", @"Minimappa" };
        D[@"Barra de nitro"] = new string[]{ @"Barra de nitro", @"Nitro bar", @"Barra de nitro", @"Jauge de nitro", @"Nitro-Leiste", @"Barra del nitro" };
        D[@"Contagem e avisos"] = new string[]{ @"Contagem e avisos", @"Countdown and warnings", @"Cuenta atrás y avisos", @"Décompte et alertes", @"Countdown und Hinweise", @"Conto alla rovescia e avvisi" };
        D[@"Posição sem o fundo azul"] = new string[]{ @"Posição sem o fundo azul", @"Position without the blue background", @"Posición sin el fondo azul", @"Position sans le fond bleu", @"Platzierung ohne blauen Hintergrund", @"Posizione senza lo sfondo blu" };
        D[@"Aviso de tempo sem o fundo azul"] = new string[]{ @"Aviso de tempo sem o fundo azul", @"Time notice without the blue background", @"Aviso de tiempo sin el fondo azul", @"Annonce du temps sans le fond bleu", @"Zeitanzeige ohne blauen Hintergrund", @"Avviso del tempo senza lo sfondo blu" };
        D[@"Velocímetro sem o fundo azul"] = new string[]{ @"Velocímetro sem o fundo azul", @"Speedometer without the blue panel", @"Velocímetro sin el fondo azul", @"Compteur sans le fond bleu", @"Tacho ohne blauen Hintergrund", @"Tachimetro senza lo sfondo blu" };
        D[@"Tempos de volta em lista, sem a barra"] = new string[]{ @"Tempos de volta em lista, sem a barra", @"Lap times as a list, no bar", @"Tiempos en lista, sin la barra", @"Temps en liste, sans la barre", @"Zeiten als Liste, ohne Leiste", @"Tempi in elenco, senza barra" };
        // The screen size and the axis letters stay the same in every slot. Only the surrounding
        // words change.
        D[@"X move para a direita e Y para cima (tela de 1280 x 720)."] = new string[]{ @"X move para a direita e Y para cima (tela de 1280 x 720).", @"X moves right, Y moves up (1280 x 720 screen).", @"X mueve a la derecha, Y hacia arriba (1280 x 720).", @"X vers la droite, Y vers le haut (1280 x 720).", @"X nach rechts, Y nach oben (1280 x 720).", @"X a destra, Y in alto (1280 x 720)." };
        D[@"Distância de desenho"] = new string[]{ @"Distância de desenho", @"Draw distance", @"Distancia de dibujado", @"Distance d'affichage", @"Sichtweite", @"Distanza di disegno" };
        D[@"Alcance na corrida:"] = new string[]{ @"Alcance na corrida:", @"Range in races:", @"Alcance en carrera:", @"Portée en course :", @"Reichweite im Rennen:", @"Portata in gara:" };
        D[@"1x - original"] = new string[]{ @"1x - original", @"1x - original", @"1x - original", @"1x - d'origine", @"1x - Original", @"1x - originale" };
        D[@"Suave (linear)"] = new string[]{ @"Suave (linear)", @"Smooth (linear)", @"Suave (lineal)", @"Doux (linéaire)", @"Weich (linear)", @"Morbido (lineare)" };
        // The filter name in parentheses is left untranslated in every slot.
        D[@"Pixelado (nearest)"] = new string[]{ @"Pixelado (nearest)", @"Pixelated (nearest)", @"Pixelado (nearest)", @"Pixellisé (nearest)", @"Pixelig (nearest)", @"Pixelato (nearest)" };
        D[@"Outros"] = new string[]{ @"Outros", @"Other", @"Otros", @"Autres", @"Sonstiges", @"Altro" };
        D[@"Limite de FPS:"] = new string[]{ @"Limite de FPS:", @"FPS limit:", @"Límite de FPS:", @"Limite de FPS :", @"FPS-Limit:", @"Limite FPS:" };
        D[@"60 (original)"] = new string[]{ @"60 (original)", @"60 (original)", @"60 (original)", @"60 (original)", @"60 (Original)", @"60 (originale)" };
        D[@"Sem limite"] = new string[]{ @"Sem limite", @"Unlimited", @"Sin límite", @"Illimité", @"Unbegrenzt", @"Senza limite" };
        // The file name in parentheses is kept identical in every language.
        D[@"Diagnóstico (perf_log.txt)"] = new string[]{ @"Diagnóstico (perf_log.txt)", @"Diagnostics (perf_log.txt)", @"Diagnóstico (perf_log.txt)", @"Diagnostic (perf_log.txt)", @"Diagnose (perf_log.txt)", @"Diagnostica (perf_log.txt)" };
        D[@"Renderização interna: "] = new string[]{ @"Renderização interna: ", @"Internal rendering: ", @"Renderizado interno: ", @"Rendu interne : ", @"Interne Darstellung: ", @"Rendering interno: " };
        // A sentence key that contains a colon. The French slot adds the usual space before it.
        D[@"Nada para salvar: o perfil ainda não tem arquivos."] = new string[]{ @"Nada para salvar: o perfil ainda não tem arquivos.", @"Nothing to back up: the profile has no files yet.", @"Nada que guardar: el perfil aún no tiene archivos.", @"Rien à sauvegarder : le profil n'a pas encore de fichiers.", @"Nichts zu sichern: Das Profil hat noch keine Dateien.", @"Niente da salvare: il profilo non ha ancora file." };
        D[@"Backup criado: "] = new string[]{ @"Backup criado: ", @"Backup created: ", @"Copia creada: ", @"Copie créée : ", @"Backup erstellt: ", @"Backup creato: " };
        D[@"Escolha a pasta de backup a restaurar no perfil atual"] = new string[]{ @"Escolha a pasta de backup a restaurar no perfil atual", @"Choose the backup folder to restore into the current profile", @"Elija la carpeta de copia que restaurar en el perfil actual", @"Choisissez le dossier de sauvegarde à restaurer dans le profil actuel", @"Wählen Sie den Backup-Ordner, der im aktuellen Profil wiederhergestellt werden soll", @"Scegli la cartella di backup da ripristinare nel profilo attuale" };
        // One of two fragments placed around text between apostrophes. Word order differs by
        // language: the Spanish slot opens its question mark here, and the German slot moves the
        // verb "ersetzen?" into the second piece. A sentence reads correctly only when both pieces
        // come from the same slot.
        D[@"Substituir o save do perfil '"] = new string[]{ @"Substituir o save do perfil '", @"Replace the save of profile '", @"¿Reemplazar el guardado del perfil '", @"Remplacer la sauvegarde du profil '", @"Spielstand des Profils '", @"Sostituire il salvataggio del profilo '" };
        // The closing piece of the fragment above. It begins with the apostrophe that ends the
        // quoted part.
        D[@"' por este backup?"] = new string[]{ @"' por este backup?", @"' with this backup?", @"' por esta copia?", @"' par cette copie ?", @"' durch dieses Backup ersetzen?", @"' con questo backup?" };
        D[@"Restaurar"] = new string[]{ @"Restaurar", @"Restore", @"Restaurar", @"Restaurer", @"Wiederherstellen", @"Ripristina" };
        D[@"Restaurado de: "] = new string[]{ @"Restaurado de: ", @"Restored from: ", @"Restaurado desde: ", @"Restauré depuis : ", @"Wiederhergestellt aus: ", @"Ripristinato da: " };
        // Each slot keeps four pipe-separated parts: a label, a pattern, a label and a pattern.
        // Only the labels are translated, so "*.ipa" and "*.*" and the count of pipes stay the
        // same in all six slots.
        D[@"IPA (*.ipa)|*.ipa|Todos os arquivos|*.*"] = new string[]{ @"IPA (*.ipa)|*.ipa|Todos os arquivos|*.*", @"IPA (*.ipa)|*.ipa|All files|*.*", @"IPA (*.ipa)|*.ipa|Todos los archivos|*.*", @"IPA (*.ipa)|*.ipa|Tous les fichiers|*.*", @"IPA (*.ipa)|*.ipa|Alle Dateien|*.*", @"IPA (*.ipa)|*.ipa|Tutti i file|*.*" };
        D[@"Este arquivo não parece um IPA válido (não há Payload/*.app com Info.plist)."] = new string[]{ @"Este arquivo não parece um IPA válido (não há Payload/*.app com Info.plist).", @"This file does not look like a valid IPA (no Payload/*.app with Info.plist).", @"Este archivo no parece un IPA válido (no hay Payload/*.app con Info.plist).", @"Ce fichier ne semble pas être un IPA valide (pas de Payload/*.app avec Info.plist).", @"Diese Datei ist keine gültige IPA (kein Payload/*.app mit Info.plist).", @"Questo file non sembra un IPA valido (nessun Payload/*.app con Info.plist)." };
        // A regular literal, so the key ends with a real newline. An @ string would not match it.
        D["Já existe um jogo extraído em:\n"] = new string[]{ "Já existe um jogo extraído em:\n", "A game has already been extracted at:\n", "Ya hay un juego extraído en:\n", "Un jeu est déjà extrait dans :\n", "Ein extrahiertes Spiel existiert bereits in:\n", "Esiste già un gioco estratto in:\n" };
        // Starts with two real newlines. "save\\" in a regular literal is one backslash, so the
        // text shows save\ in every language.
        D["\n\nSubstituir? (os saves em save\\ não são afetados)"] = new string[]{ "\n\nSubstituir? (os saves em save\\ não são afetados)", "\n\nReplace it? (saves in save\\ are not affected)", "\n\n¿Reemplazar? (los guardados en save\\ no se ven afectados)", "\n\nRemplacer ? (les sauvegardes dans save\\ ne sont pas touchées)", "\n\nErsetzen? (Spielstände in save\\ bleiben unberührt)", "\n\nSostituire? (i salvataggi in save\\ non vengono toccati)" };
        // Ends with three dots and a space. It is distinct from "Extraindo " above.
        D[@"Extraindo... "] = new string[]{ @"Extraindo... ", @"Extracting... ", @"Extrayendo... ", @"Extraction... ", @"Extrahiere... ", @"Estrazione... " };
        // A regular literal ending in a newline, like the message keys around it.
        D["Jogo extraído em:\n"] = new string[]{ "Jogo extraído em:\n", "Game extracted to:\n", "Juego extraído en:\n", "Jeu extrait dans :\n", "Spiel extrahiert nach:\n", "Gioco estratto in:\n" };
        D["Falha ao importar o IPA:\n"] = new string[]{ "Falha ao importar o IPA:\n", "Failed to import the IPA:\n", "Error al importar el IPA:\n", "Échec de l'importation de l'IPA :\n", "IPA-Import fehlgeschlagen:\n", "Importazione dell'IPA non riuscita:\n" };
        // Stored in capitals, and T returns it as stored, for example "JOUER" for French.
        D[@"JOGAR"] = new string[]{ @"JOGAR", @"PLAY", @"JUGAR", @"JOUER", @"SPIELEN", @"GIOCA" };
        D[@"Idioma do launcher:"] = new string[]{ @"Idioma do launcher:", @"Launcher language:", @"Idioma del launcher:", @"Langue du launcher :", @"Sprache des Launchers:", @"Lingua del launcher:" };
        D[@"Idioma do jogo:"] = new string[]{ @"Idioma do jogo:", @"Game language:", @"Idioma del juego:", @"Langue du jeu :", @"Spielsprache:", @"Lingua del gioco:" };
        // The masculine "Automático" is a different key from "Automática (% da tela)" near the top
        // of the table.
        D[@"Automático"] = new string[]{ @"Automático", @"Automatic", @"Automático", @"Automatique", @"Automatisch", @"Automatico" };
        // The last entry. Adding a new text means adding a row with six slots in Codes order, and
        // the caller must pass the identical Portuguese string.
        D[@"Idiomas"] = new string[]{ @"Idiomas", @"Languages", @"Idiomas", @"Langues", @"Sprachen", @"Lingue" };
    }

    /// <summary>
    /// Looks up one text. For Portuguese (Lang 0) the table is never touched and the argument comes
    /// back as is, so slot 0 of each array is never read here. For another language, a key found in
    /// D gives that language's slot: with Lang 3, T("Cancelar") returns "Annuler". Text with no
    /// entry returns itself untranslated. With Lang above 0, a null argument reaches TryGetValue,
    /// which throws ArgumentNullException; with Lang 0, null comes back as null.
    /// </summary>
    public static string T(string pt)
    {
        string[] tr;
        // Lang is tested first, so the && skips the dictionary lookup entirely for Portuguese. The
        // returned slot is indexed directly, so it relies on every array having an element at
        // position Lang.
        if (Lang > 0 && D.TryGetValue(pt, out tr)) return tr[Lang];
        // Reached for Portuguese and for any text without an entry. Returning the argument makes a
        // missing or misspelled key show up as Portuguese text on screen rather than as an error.
        return pt;
    }
}
