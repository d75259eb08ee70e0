/*
 * Supplies every user-visible text in two languages through one abstract contract. LanguageUnit
 * declares a get-only string property for each label, tooltip, column header and message, plus
 * constants that are shared unchanged by all languages. EnglishLanguageUnit and PolishLanguageUnit
 * override every property with fixed literals, so the two classes must be kept in step by hand.
 * App creates one of them at startup and exposes it as CurrentLanguageUnit, and AboutWindow reads
 * texts from it as its DataContext. Some messages are fragments meant to be joined with text
 * supplied at run time.
 */
using System;

namespace SimpleFileAnnotator2
{
    /// <summary>
    /// Abstract so that no text exists without a concrete language; callers hold a LanguageUnit
    /// reference and never need to know which subclass App chose.
    /// </summary>
    public abstract class LanguageUnit
    {
        /// <summary>
        /// Shared by both languages: each tbAbouttext appends it after its own translated build
        /// label, so changing it here updates both about texts at once.
        /// </summary>
        public const String BUILD = "201212261036";

        /// <summary>
        /// A const in the base class cannot be overridden, so this title reads the same under
        /// either language unit and can be read as LanguageUnit.MAINWINDOWTITLE without an
        /// instance.
        /// </summary>
        public const String MAINWINDOWTITLE = "Simple File Annotator Demo";

        public const String LICENSEOWNER = "";

        /// <summary>
        /// The abstract getters have no body here, so every concrete language must override each
        /// one; omitting any of them in either subclass stops the project from compiling.
        /// </summary>
        public abstract String btnSelectDirectory { get; }

        public abstract String btnSelectDirectoryTooltip { get; }

        public abstract String btnSave { get; }

        public abstract String btnSaveTooltip { get; }

        public abstract String btnRefreshTooltip { get; }

        public abstract String btnUpDirectoryTooltip { get; }

        public abstract String txtDirectoryTooltip { get; }

        public abstract String txtSearchTooltip { get; }

        public abstract String hdrFilename { get; }

        public abstract String hdrModdate { get; }

        public abstract String hdrHash { get; }

        public abstract String hdrNotes { get; }

        public abstract String tblVersion { get; }

        public abstract String tblAbout { get; }

        public abstract String tblWait { get; }

        /// <summary>
        /// Subclasses build this from several fixed lines, the shared BUILD value and their own
        /// private eula field rather than from a single literal.
        /// </summary>
        public abstract String tbAbouttext { get; }

        public abstract String winAbouttitle { get; }

        public abstract String btnAboutok { get; }

        public abstract String btnFilterModeTooltip { get; }

        public abstract String btnDeleteTooltip { get; }

        public abstract String clmHashTooltip { get; }

        public abstract String tblLostUsersHint { get; }

        //
        // Combined MessageBox contents
        //

        public abstract String strSaveerror { get; }        
        
        /// <summary>
        /// These two are questions whose affirmative answer means going on despite unsaved
        /// annotation changes, so both translations must keep that sense for a yes/no dialog to act
        /// correctly.
        /// </summary>
        public abstract String strExitnonsaved { get; }

        public abstract String strSwitchdirnonsaved { get; }

        public abstract String strIndexopenerror { get; }

        public abstract String strLockedfiles { get; }

        public abstract String strFolderbrowserdescr { get; }

        public abstract String strFoldervalidationerr { get; }

        /// <summary>
        /// strDelete_p1 and strDelete_p2 are two halves of one sentence; the text placed between
        /// them is not part of the unit, so each language must word both halves to read correctly
        /// around it.
        /// </summary>
        public abstract String strDelete_p1 { get; }

        public abstract String strDelete_p2 { get; }

        public abstract String strDeleteErrors { get; }

        public abstract String strDeleteConsiderReload { get; }

        public abstract String strDirAccessError { get; }
    }

    /// <summary>
    /// The default unit: App picks it whenever the language setting is not "auto", and for every
    /// culture other than pl-PL when it is.
    /// </summary>
    public class EnglishLanguageUnit : LanguageUnit
    {
        public override String btnSelectDirectory
        {
            get
            {
                return "Open" ;
            }
        }

        public override String btnSelectDirectoryTooltip
        {
            get
            {
                return "Display choose directory dialog" ;
            }
        }

        public override String btnSave
        {
            get
            {
                return "Save";
            }
        }

        public override String btnSaveTooltip
        {
            get
            {
                return "Save files' annotations";
            }
        }

        public override String btnRefreshTooltip
        {
            get
            {
                return "Reload current folder";
            }
        }

        public override String btnUpDirectoryTooltip
        {
            get
            {
                // The escaped quotes make literal quotation marks appear around the word up in the
                // displayed tooltip.
                return "Go one folder \"up\"";
            }
        }

        public override String txtDirectoryTooltip
        {
            get
            {
                return "Current folder path";
            }
        }

        public override String txtSearchTooltip
        {
            get
            {
                return "Search within file names or descriptions";
            }
        }
        public override String hdrFilename
        {
            get
            {
                return "File name";
            }
        }

        public override String hdrModdate
        {
            get
            {
                return "Last modified";
            }
        }

        /// <summary>
        /// The label names MD5 because DiskDirectory.GetMD5Hash computes file hashes with MD5 and
        /// writes them as 32 lowercase hex digits; directories get the "(DIR)" marker instead of a
        /// hash.
        /// </summary>
        public override String hdrHash
        {
            get
            {
                return "MD5 Hash";
            }
        }

        public override String hdrNotes
        {
            get
            {
                return "Annotations";
            }
        }

        public override String tblVersion
        {
            get
            {
                return "Demo version 2.0. © Seltelin Tordero. ";
            }
        }

        public override String tblAbout
        {
            get
            {
                return "About.";
            }
        }

        public override String tblWait
        {
            get
            {
                // The delay this text describes comes from DiskDirectory.GetMD5Hash, which reads
                // the whole content of each listed file to compute its hash, so the wait grows
                // with total file size.
                return "Please wait while the file contents are being read and the unique file hashes are being generated. This may take a few dozens of seconds depending on size of the files.";
            }
        }

        /// <summary>
        /// Instance field built from concatenated literals, where "\n\n" separates numbered
        /// sections and "\t" indents sub-clauses such as 2. 1. Its layout therefore comes only from
        /// these control characters.
        /// </summary>
        private String eula = "* You should carefully read and have to accept all of the following terms and conditions before purchasing, installing and using Simple File Annotator (the \"SOFTWARE\", the \"APPLICATION\", the \"PROGRAM\").\n\n" 
            + "* This End-User License Agreement (\"EULA\") is a legal agreement between you (either an individual or an entity) and Seltelin Tordero (the \"AUTHOR\").\n\n"
            + "* By installing (in case of installation file) and running (in case of portable package) the SOFTWARE, you agree to be bound by the terms and conditions of this EULA. \n\n"
            + "1. The license grants you right to use Simple File Annotator application.\n\n"
            + "2. The license distinguishes two types of usage:\n"
            + "\t2. 1. Personal use: an individual using the application for their own, personal purposes on their own computers. In this case, the license grants you right to install and use the software on up to three workstations owned by you.\n"
            + "\t2. 2. Corporate use: an entity (corporation, institution, organization) using the application for their business (collective) purposes. In this case, the license grants you right to install the software on single workstation owned by the entity and use it by any of the entity's employees or members. \n"
            + "\t2. 3. The workstation is defined as follows: Microsoft® Windows® operating system running on physical computer or inside virtual machine manager software.\n\n"
            + "3. Simple File Annotator computer program is exclusive property of Seltelin Tordero. Copyright by Seltelin Tordero. Rights to make copies and modify the software are exclusively reserved for Seltelin Tordero. User is granted only rights that are explicitly expressed within EULA.\n\n"
            + "4. The license owner is permitted to:\n"
            + "\t4. 1. Use the program for any purposes, including commercial, if the permitted workstation number condition is satisfied.\n"
            + "\t4. 2. Make one backup copy of the program's executable and its installation package file.\n"
            + "\t4. 3. Use the software under license conditions indefinitely.\n\n"
            + "5. The license owner is NOT permitted to:\n"
            + "\t5. 1. Copy the program without written permission of the author.\n"
            + "\t5. 2. Share the program with anyone, who is not owning the license.\n"
            + "\t5. 3. Reverse engineer, decompile, decrypt, disassemble or otherwise attempt to derive  the source code of the program.\n"
            + "\t5. 4. Make any modifications of the application's executable file.\n"
            + "\t5. 5. Install the program on the number of workstations exceeding license conditions.\n"
            + "\t5. 6. Redistribute the program and any of its components.\n"
            + "\t5. 7. Resell the license to use the program.\n\n"
            + "6. Disclaimer\nThe author, Seltelin Tordero takes no responsibility and assumes no liability for any errors and damages caused by usage of the program, for any data loss  or damage to computer hardware running the program, for any results of failures that occurred while running the program. The author does not warrant, that the software is error-free or will operate without interruption. You use the software at your own risk. The author guarantees that has done his best to ensure, that the application works correctly on the systems meeting software and hardware specifications described in the documentation. \n\n"
            + "7. The licensee hereby undertakes to make any necessary efforts to prevent unauthorized copying and using of the program. Are the aforementioned terms and conditions not respected, the agreement is considered broken.\n\n"
            + "8. Exceptions for demonstrative (the \"DEMO\") version:\n"
            + "\t8. 1. Demo version is fully free of charge, however does impose functional limitations.\n"
            + "\t8. 2. The following EULA conditions do NOT concern the demo version: 2, 5.1, 5.2, 5.5, 5.6, 7.\n"
            + "\t8. 3. The demo version may be freely used and redistributed without any restrictions, if only it remains unmodified.\n\n"
            + "9. Simple File Annotator is protected by copyright law and international treaties. Unauthorized distribution of this program, or any portion of it, may result in severe civil and criminal penalties, and will be prosecuted to the maximum extent possible under the law. \n\n"
            + "10. All rights not expressly granted herein are reserved by the author.";

        public override String tbAbouttext
        {
            get
            {
                return String.Format("{0}\n{1}\n{2}\n{3}", "Simple File Annotator", "DEMONSTRATIVE Version 2.0.0","Build: " + BUILD, "© Seltelin Tordero. All rights are reserved. \n\n"
                    + "End-User License Agreement (EULA): \n\n" + eula);
            }
        }

        public override String winAbouttitle
        {
            get
            {
                return "Information about the program";
            }
        }

        public override String btnAboutok
        {
            get
            {
                return "OK";
            }
        }

        public override String btnFilterModeTooltip
        {
            get
            {
                // The asterisks around "do not" are ordinary characters in a plain string, so they
                // display exactly as typed rather than as emphasis.
                return "Switch search mode: show files that contain or *do not* contain given text";
            }
        }

        public override String btnDeleteTooltip
        {
            get
            {
                // The wording speaks of displayed items, as strDelete_p2 does, so the tooltip and
                // the confirmation text describe the same set of files and directories.
                return "Remove all of the displayed files and directories";
            }
        }

        public override String clmHashTooltip
        {
            get
            {
                // The value comes from hashing file bytes alone, so two files with identical
                // contents show the same hash whatever their names or dates.
                return "The value, which is unique to the file's contents";
            }
        }

        public override String tblLostUsersHint
        {
            get
            {
                return "Drag and drop folder's icon here or use Open button to view folder's contents";
            }
        }

        public override String strSaveerror
        {
            get
            {
                // Ends with a colon and a space so that an error detail can follow directly. For
                // example, appending "Access denied" reads "An error occured while trying to save
                // file on disk: Access denied".
                return "An error occured while trying to save file on disk: ";
            }
        }

        public override String strExitnonsaved
        {
            get
            {
                return "Unsaved changes have been made to file descriptions. Do you want to close the application?";
            }
        }

        public override String strSwitchdirnonsaved
        {
            get
            {
                return "Unsaved changes have been made to file descriptions. Do you want to open another directory?";
            }
        }

        public override String strIndexopenerror
        {
            get
            {
                // The index file name is written into the message text, so renaming that file
                // means editing this string and its Polish counterpart.
                return "An error occured while trying do read descriptions file !sfaindex.xhtml";
            }
        }

        public override String strLockedfiles
        {
            get
            { 
                // This matches DiskDirectory.GetMD5Hash, which catches any exception while opening
                // or reading a file and returns null. An unreadable file is still listed, but it
                // has no hash to associate annotations with.
                return "There are files in the current firectory that caannot be read. They may be used by other programs. Therefore, the presented directory view does not contain hashes for these files. This can potentially lead to description-to-file asscociation not working properly";
            }
        }

        public override String strFolderbrowserdescr
        {
            get
            {
                return "Choose the directory to be displayed";
            }
        }

        public override String strFoldervalidationerr
        {
            get
            {
                // DiskDirectory's constructor throws FileNotFoundException, not
                // DirectoryNotFoundException, for a non-empty path that does not exist. An empty
                // or null path is not rejected but falls back to the application's base directory.
                return "Directory does not exist";
            }
        }

        public override String strDelete_p1
        {
            get
            {
                // The trailing space here and the leading space in strDelete_p2 separate the
                // joined-in text. Joined around a count of 3, the halves read "This operation will
                // permanently delete 3 displayed files (file) and directories. Do you wish to
                // continue?"
                return "This operation will permanently delete ";
            }
        }

        public override String strDelete_p2
        {
            get
            {
                return " displayed files (file) and directories. Do you wish to continue?";
            }
        }

        public override String strDeleteErrors
        {
            get
            {
                return "Some of the files are locked and cannot be deleted. They may be opened in some other application";
            }
        }

        public override String strDeleteConsiderReload
        {
            get
            {
                return "Click the reload button to keep the view up to date";
            }
        }

        public override String strDirAccessError
        {
            get
            {
                // CIFS/SMB names the Windows network file-sharing protocol, so the message covers
                // folders on network shares as well as local access-rights failures.
                return "An error occured while trying to access the directory. It may be caused by not sufficient file system rights or network problem in case of CIFS/SMB share";
            }
        }
    }

    /// <summary>
    /// Polish strings, used when the language setting is "auto" and the culture is pl-PL.
    /// </summary>
    public class PolishLanguageUnit : LanguageUnit
    {
        /// <summary>
        /// Each override returns the Polish counterpart of the English override with the same name;
        /// the compiler only checks that each override exists, not that its meaning matches.
        /// </summary>
        public override String btnSelectDirectory
        {
            get
            {
                return "Otwórz";
            }
        }

        public override String btnSelectDirectoryTooltip
        {
            get
            {
                return "Wyświetl okno wyboru folderu";
            }
        }

        public override String btnSave
        {
            get
            {
                return "Zapisz";
            }
        }

        public override String btnSaveTooltip
        {
            get
            {
                return "Zapisz opisy plików";
            }
        }

        public override String btnRefreshTooltip
        {
            get
            {
                return "Wczytaj ponownie bieżący folder";
            }
        }

        public override String btnUpDirectoryTooltip
        {
            get
            {
                // Escaped quotes put literal quotation marks around "w górę", just as the English
                // tooltip does around up.
                return "Przejdź o jeden folder \"w górę\"";
            }
        }

        public override String txtDirectoryTooltip
        {
            get
            {
                return "Ścieżka bieżącego folderu";
            }
        }

        public override String txtSearchTooltip
        {
            get
            {
                return "Szukaj w nazwach plików lub w opisach";
            }
        }

        public override String hdrFilename
        {
            get
            {
                return "Nazwa pliku";
            }
        }

        public override String hdrModdate
        {
            get
            {
                return "Ostatnia modyfikacja";
            }
        }

        public override String hdrHash
        {
            get
            {
                return "Skrót MD5";
            }
        }

        public override String hdrNotes
        {
            get
            {
                return "Opisy";
            }
        }

        public override String tblVersion
        {
            get
            {
                return "Wersja demonstracyjna 2.0. © Seltelin Tordero. ";
            }
        }

        public override String tblAbout
        {
            get
            {
                return "O programie.";
            }
        }

        public override String tblWait
        {
            get
            {
                // Polish counterpart of the English waiting text; the delay comes from reading
                // whole file contents to hash them.
                return "Proszę czekać: trwa odczyt zawartości plików i generowanie ich unikalnych skrótów. Może to potrwać kilkadziesiąt sekund, zależnie od rozmiaru plików.";
            }
        }

        /// <summary>
        /// Licence text appended to the about box, in Polish; laid out as the English one.
        /// </summary>
        private String eula = "* Przed zakupem, instalacją i użyciem programu Simple File Annotator (\"OPROGRAMOWANIE\", \"APLIKACJA\", \"PROGRAM\") należy uważnie przeczytać i zaakceptować wszystkie poniższe warunki.\n\n"
            + "* Niniejsza Umowa Licencyjna Użytkownika Końcowego (\"EULA\") jest umową prawną między Tobą (osobą fizyczną lub podmiotem) a Seltelinem Tordero (\"AUTOREM\").\n\n"
            + "* Instalując (w przypadku pliku instalacyjnego) i uruchamiając (w przypadku pakietu przenośnego) OPROGRAMOWANIE, zgadzasz się przestrzegać warunków niniejszej EULA. \n\n"
            + "1. Licencja daje prawo do używania aplikacji Simple File Annotator.\n\n"
            + "2. Licencja rozróżnia dwa rodzaje użytkowania:\n"
            + "\t2. 1. Użytek osobisty: osoba fizyczna używa aplikacji do własnych, osobistych celów na własnych komputerach. W tym przypadku licencja daje prawo do instalacji i używania oprogramowania na maksymalnie trzech stanowiskach należących do Ciebie.\n"
            + "\t2. 2. Użytek firmowy: podmiot (firma, instytucja, organizacja) używa aplikacji do celów swojej działalności (zbiorowych). W tym przypadku licencja daje prawo do instalacji oprogramowania na jednym stanowisku należącym do podmiotu i używania go przez każdego z pracowników lub członków podmiotu. \n"
            + "\t2. 3. Stanowisko oznacza system operacyjny Microsoft® Windows® działający na fizycznym komputerze lub w oprogramowaniu maszyny wirtualnej.\n\n"
            + "3. Program komputerowy Simple File Annotator jest wyłączną własnością Seltelina Tordero. Prawa autorskie należą do Seltelina Tordero. Prawo do sporządzania kopii i modyfikowania oprogramowania przysługuje wyłącznie Seltelinowi Tordero. Użytkownik otrzymuje tylko te prawa, które zostały wprost wyrażone w EULA.\n\n"
            + "4. Posiadacz licencji może:\n"
            + "\t4. 1. Używać programu w dowolnych celach, w tym komercyjnych, jeśli spełniony jest warunek dozwolonej liczby stanowisk.\n"
            + "\t4. 2. Sporządzić jedną kopię zapasową pliku wykonywalnego programu i jego pakietu instalacyjnego.\n"
            + "\t4. 3. Używać oprogramowania na warunkach licencji bezterminowo.\n\n"
            + "5. Posiadaczowi licencji NIE wolno:\n"
            + "\t5. 1. Kopiować programu bez pisemnej zgody autora.\n"
            + "\t5. 2. Udostępniać programu nikomu, kto nie posiada licencji.\n"
            + "\t5. 3. Poddawać programu inżynierii wstecznej, dekompilować, odszyfrowywać, deasemblować ani w inny sposób próbować odtworzyć jego kodu źródłowego.\n"
            + "\t5. 4. Wprowadzać jakichkolwiek zmian w pliku wykonywalnym aplikacji.\n"
            + "\t5. 5. Instalować programu na liczbie stanowisk przekraczającej warunki licencji.\n"
            + "\t5. 6. Rozpowszechniać programu ani żadnego z jego składników.\n"
            + "\t5. 7. Odsprzedawać licencji na używanie programu.\n\n"
            + "6. Wyłączenie odpowiedzialności\nAutor, Seltelin Tordero, nie ponosi odpowiedzialności za jakiekolwiek błędy i szkody spowodowane używaniem programu, za utratę danych lub uszkodzenie sprzętu komputerowego, na którym działa program, ani za skutki awarii, które wystąpiły podczas działania programu. Autor nie gwarantuje, że oprogramowanie jest wolne od błędów lub będzie działać bez przerw. Używasz oprogramowania na własne ryzyko. Autor zapewnia, że dołożył wszelkich starań, aby aplikacja działała poprawnie w systemach spełniających wymagania programowe i sprzętowe opisane w dokumentacji. \n\n"
            + "7. Licencjobiorca zobowiązuje się dołożyć wszelkich starań, aby zapobiec nieuprawnionemu kopiowaniu i używaniu programu. W razie nieprzestrzegania powyższych warunków umowę uważa się za zerwaną.\n\n"
            + "8. Wyjątki dla wersji demonstracyjnej (\"DEMO\"):\n"
            + "\t8. 1. Wersja demonstracyjna jest całkowicie bezpłatna, ale ma ograniczenia funkcjonalne.\n"
            + "\t8. 2. Następujące warunki EULA NIE dotyczą wersji demonstracyjnej: 2, 5.1, 5.2, 5.5, 5.6, 7.\n"
            + "\t8. 3. Wersja demonstracyjna może być swobodnie używana i rozpowszechniana bez ograniczeń, o ile pozostaje niezmieniona.\n\n"
            + "9. Simple File Annotator jest chroniony prawem autorskim i traktatami międzynarodowymi. Nieuprawnione rozpowszechnianie tego programu lub jakiejkolwiek jego części może skutkować surową odpowiedzialnością cywilną i karną i będzie ścigane w najszerszym zakresie dopuszczalnym przez prawo. \n\n"
            + "10. Wszelkie prawa, które nie zostały tu wyraźnie przyznane, są zastrzeżone przez autora.";

        /// <summary>
        /// Same four-line layout as the English about text, with translated labels. The third line
        /// reads "Kompilacja: " followed by the same BUILD value, and the Polish eula field
        /// replaces the English one.
        /// </summary>
        public override String tbAbouttext
        {
            get
            {
                return String.Format("{0}\n{1}\n{2}\n{3}", "Simple File Annotator", "Wersja DEMONSTRACYJNA 2.0.0", "Kompilacja: " + BUILD, "© Seltelin Tordero. Wszelkie prawa zastrzeżone. \n\n"
                    + "Umowa Licencyjna Użytkownika Końcowego (EULA): \n\n" + eula);
            }
        }

        public override String winAbouttitle
        {
            get
            {
                return "Informacje o programie";
            }
        }

        public override String btnAboutok
        {
            get
            {
                return "OK";
            }
        }

        public override String btnFilterModeTooltip
        {
            get
            {
                return "Przełącz tryb wyszukiwania: pokazuj pliki, które zawierają lub *nie* zawierają podanego tekstu";
            }
        }

        public override String btnDeleteTooltip
        {
            get
            {
                return "Usuń wszystkie wyświetlane pliki i foldery";
            }
        }

        public override String clmHashTooltip
        {
            get
            {
                return "Wartość, która jest unikalna dla zawartości pliku";
            }
        }

        public override String tblLostUsersHint
        {
            get
            {
                return "Przeciągnij i upuść tutaj ikonę folderu lub użyj przycisku Otwórz, aby wyświetlić zawartość folderu";
            }
        }

        public override String strSaveerror
        {
            get
            {
                // Like the English text, this ends with a colon and a space, so an appended error
                // detail follows on the same line.
                return "Wystąpił błąd podczas zapisywania pliku na dysku: ";
            }
        }

        public override String strExitnonsaved
        {
            get
            {
                return "Opisy plików zawierają niezapisane zmiany. Czy chcesz zamknąć aplikację?";
            }
        }

        public override String strSwitchdirnonsaved
        {
            get
            {
                return "Opisy plików zawierają niezapisane zmiany. Czy chcesz otworzyć inny folder?";
            }
        }

        public override String strIndexopenerror
        {
            get
            {
                // Repeats the index file name exactly as in the English message; both must change
                // together if the file name changes.
                return "Wystąpił błąd podczas odczytu pliku opisów !sfaindex.xhtml";
            }
        }

        public override String strLockedfiles
        {
            get
            {
                // Describes the same case as the English text: files whose hash could not be
                // computed are listed without one.
                return "W bieżącym folderze są pliki, których nie można odczytać. Mogą być używane przez inne programy. Dlatego wyświetlany widok folderu nie zawiera skrótów tych plików. Może to sprawić, że powiązanie opisów z plikami nie będzie działać poprawnie";
            }
        }

        public override String strFolderbrowserdescr
        {
            get
            {
                return "Wybierz folder do wyświetlenia";
            }
        }

        public override String strFoldervalidationerr
        {
            get
            {
                return "Folder nie istnieje";
            }
        }

        public override String strDelete_p1
        {
            get
            {
                // The trailing space here and the leading space in strDelete_p2 separate the
                // joined-in text. With a count of 3, the halves read "Ta operacja trwale usunie 3
                // wyświetlanych elementów (plików i folderów). Czy chcesz kontynuować?"
                return "Ta operacja trwale usunie ";
            }
        }

        public override String strDelete_p2
        {
            get
            {
                return " wyświetlanych elementów (plików i folderów). Czy chcesz kontynuować?";
            }
        }

        public override String strDeleteErrors
        {
            get
            {
                return "Niektóre pliki są zablokowane i nie można ich usunąć. Mogą być otwarte w innej aplikacji";
            }
        }

        public override String strDeleteConsiderReload
        {
            get
            {
                return "Kliknij przycisk ponownego wczytania, aby widok był aktualny";
            }
        }

        public override String strDirAccessError
        {
            get
            {
                // Keeps the protocol name CIFS/SMB untranslated, matching the English message word
                // for word at that point.
                return "Wystąpił błąd podczas dostępu do folderu. Przyczyną mogą być niewystarczające uprawnienia w systemie plików lub problem z siecią w przypadku udziału CIFS/SMB";
            }
        }
    }
}
