/*
 * Holds the desktop client's interface texts as static string properties. Each property pairs a
 * Russian wording with an English one and passes both to Helpers.GetString, always with the
 * Russian wording first. The getters are expression-bodied, so every read calls GetString again
 * and this class stores nothing. Views and dialogs read a property wherever they need a label,
 * header, tooltip, confirmation or validation message. Some values are composite-format templates
 * with {0} or {1} slots for the reader to fill, and the Plural_ groups supply one/few/many noun
 * forms without choosing among them. Nullable annotations are on for the file, so each property is
 * declared as returning a non-null string.
 */
#nullable enable
using VocaDb.ResXFileCodeGenerator;

namespace Telvalor.Desktop.Localization
{
  /// <summary>
  /// Because the class is static, it cannot be instantiated and holds no fields, and each member is
  /// a get-only property, so no caller can assign a text. To add a text, declare one more property
  /// with the Russian wording as the first argument and the English wording as the second. Both
  /// parameters take plain strings, so swapping them compiles without any warning; only reading the
  /// code catches it.
  /// </summary>
  public static class Translation
  {
    /// <summary>
    /// The only arguments are the two wordings, with no key or language code, so any choice
    /// GetString makes between them cannot come from the arguments. The getter runs on every
    /// access. A header that read the property once keeps that text, while a later read gets
    /// whatever GetString returns at that moment.
    /// </summary>
    public static string AlarmSource_ColumnHeader => Helpers.GetString("Источник", "Source");
    public static string AlarmMessage_ColumnHeader => Helpers.GetString("Сообщение", "Message");
    public static string AlarmTimestamp_ColumnHeader => Helpers.GetString("Дата и время", "Timestamp");
    /// <summary>
    /// Unprefixed entries such as Select, Apply, Cancel, Add and Delete are plain verbs that any
    /// view can read, so rewording one changes every screen that uses it. Prefixed entries such as
    /// Menu_ or Settings_ are tied by name to one place and can be reworded with less reach.
    /// </summary>
    public static string Select => Helpers.GetString("Выбрать", "Select");
    public static string AlarmsWatcher => Helpers.GetString("Мониторинг тревог", "Alarm Monitor");
    public static string ObjectNotSelected => Helpers.GetString("Объект не выбран", "Object not selected");
    public static string ObjectSelector_DialogHeader => Helpers.GetString("Выбор объекта", "Object selector");
    /// <summary>
    /// This is the plain header with no slot. CreateScope_DocumentHeaderTemplate further down holds
    /// the same wording followed by a parenthesised {0}.
    /// </summary>
    public static string CreateScope_DocumentHeader => Helpers.GetString("Создание Группового объекта", "Create Scope");
    /// <summary>
    /// The \n escape is a single line-feed character, so each wording is a two-line message: the
    /// allowed characters on the first line and the first-character rule on the second.
    /// Validation_LatinNameWithSymbols further down states the same rules as one sentence with no
    /// break.
    /// </summary>
    public static string Validation_NameRules => Helpers.GetString("'Имя' может состоять из букв латинского алфавита, цифр и знаков подчеркивания\n'Имя' должно начинаться с буквы", "'Name' may consists of latin letters, digits and the underscore characters\n'Name' must begin with a letter");
    public static string Update_DialogHeader => Helpers.GetString("Доступно обновление", "Update available");
    /// <summary>
    /// This is a composite-format template with one slot. Passed to string.Format with the argument
    /// "X", the English wording becomes "New version X is available. Install now?". Passed to
    /// string.Format with no argument, it throws FormatException, because index 0 has nothing to
    /// bind to.
    /// </summary>
    public static string Update_DialogContentTemplate => Helpers.GetString("Доступна новая версия {0}. Установить сейчас?", "New version {0} is available. Install now?");
    /// <summary>
    /// Each English wording in this menu group has an underscore before one letter (_File, _Tools,
    /// Se_ttings, E_xit), while the Russian wordings have none. Any handling a menu gives that
    /// character therefore applies to the English text only.
    /// </summary>
    public static string Menu_File => Helpers.GetString("Файл", "_File");
    public static string Menu_Tools => Helpers.GetString("Инструменты", "_Tools");
    public static string Menu_Settings => Helpers.GetString("Настройки", "Se_ttings");
    public static string Menu_Exit => Helpers.GetString("Выход", "E_xit");

    /// <summary>
    /// Metric_HasDependenciesProceed repeats this exact wording in quotes, in both languages, as
    /// the name of a tab. Rewording one without the other leaves the two texts out of step.
    /// </summary>
    public static string DependentObjects => Helpers.GetString("Зависимые объекты", "Dependent objects");
    public static string Graph => Helpers.GetString("Граф", "Graph");
    public static string List => Helpers.GetString("Список", "List");

    public static string Derivation => Helpers.GetString("Наследование", "Derivation");
    public static string Hierarchy => Helpers.GetString("Иерархия", "Hierarchy");

    public static string Settings_Localization => Helpers.GetString("Язык интерфейса", "Localization");
    public static string Apply => Helpers.GetString("Применить", "Apply");
    public static string Cancel => Helpers.GetString("Отмена", "Cancel");
    /// <summary>
    /// This has the same Russian wording as Connector_HostAddress but a different English wording
    /// (Server URL against Host address). The two are separate properties, so reading one in place
    /// of the other changes only the English text.
    /// </summary>
    public static string Settings_ServerUrl => Helpers.GetString("Адрес сервера", "Server URL");
    public static string Settings_Project => Helpers.GetString("Проект", "Project");

    /// <summary>
    /// This shares its Russian wording with Update further down, but the English differs (Reload
    /// against Update), so only the English text tells the two apart.
    /// </summary>
    public static string FilterBox_Reload => Helpers.GetString("Обновить", "Reload");
    public static string Name => Helpers.GetString("Имя", "Name");
    public static string DisplayName => Helpers.GetString("Имя для отображения", "Display name");
    public static string Kind => Helpers.GetString("Тип", "Kind");
    public static string Description => Helpers.GetString("Описание", "Description");
    /// <summary>
    /// Both arguments are the same text, so the two languages read alike here. Nodes_Etl is the
    /// other entry of this kind.
    /// </summary>
    public static string OK => Helpers.GetString("OK", "OK");

    /// <summary>
    /// The menu entry and the dialog header have the same English wording but different Russian
    /// forms: a verb phrase for the menu and a noun phrase for the header. Keep them as separate
    /// properties when editing either one.
    /// </summary>
    public static string Menu_CreateTemplate => Helpers.GetString("Создать Шаблон", "Create Template");
    public static string CreateTemplate_DialogHeader => Helpers.GetString("Создание Шаблона", "Create Template");
    public static string Settings_DialogHeader => Helpers.GetString("Настройки", "Settings");
    public static string Edit => Helpers.GetString("Редактировать", "Edit");

    public static string CreateBasic_DocumentHeader => Helpers.GetString("Создание Базового объекта", "Create Basic");
    /// <summary>
    /// Filled through string.Format with "Pump", the English wording gives "Create Basic (Pump)",
    /// and the Russian one puts the same name inside its parentheses. The plain
    /// CreateBasic_DocumentHeader has no slot; if it is given to string.Format with a name, the
    /// extra argument is silently ignored and no name appears.
    /// </summary>
    public static string CreateBasic_DocumentHeaderTemplate => Helpers.GetString("Создание Базового объекта ({0})", "Create Basic ({0})");
    public static string CreateScope_DocumentHeaderTemplate => Helpers.GetString("Создание Группового объекта ({0})", "Create Scope ({0})");

    /// <summary>
    /// The English matches CreateBasic_DocumentHeader word for word, while the Russian differs in
    /// the same verb-versus-noun way as the menu and header pairs above. Menu_CreateScope below
    /// follows the same pattern against CreateScope_DocumentHeader.
    /// </summary>
    public static string Menu_CreateBasic => Helpers.GetString("Создать Базовый объект", "Create Basic");
    public static string Menu_CreateScope => Helpers.GetString("Создать Групповой объект", "Create Scope");

    /// <summary>
    /// Read and write access labels form a matching pair, and both Russian wordings share the same
    /// structure. A change to one usually calls for the matching change to the other.
    /// </summary>
    public static string Variable_ReadMode => Helpers.GetString("Доступ на чтение", "Read mode");
    public static string Variable_WriteMode => Helpers.GetString("Доступ на запись", "Write mode");

    public static string Add => Helpers.GetString("Добавить", "Add");
    public static string Variables => Helpers.GetString("Переменные", "Variables");

    public static string Variable_Persistent => Helpers.GetString("Сохранять последнее значение", "Save latest value");
    public static string Variable_Array => Helpers.GetString("Массив", "Array");

    public static string Delete => Helpers.GetString("Удалить", "Delete");
    /// <summary>
    /// The header and the confirmation below each take one slot at index 0, so the same single
    /// argument suits both. With "Pump", the English header becomes "Delete Pump" and the
    /// confirmation becomes "Are you sure you want to delete Pump?".
    /// </summary>
    public static string Delete_DialogHeaderTemplate => Helpers.GetString("Удаление {0}", "Delete {0}");
    public static string Delete_ConfirmationTemplate => Helpers.GetString("Вы действительно хотите удалить {0}?", "Are you sure you want to delete {0}?");
    /// <summary>
    /// Neither wording names an action, so Yes and No fit any yes/no question, including the
    /// Delete_ and Move_ confirmations around them.
    /// </summary>
    public static string Yes => Helpers.GetString("Да", "Yes");
    public static string No => Helpers.GetString("Нет", "No");

    /// <summary>
    /// This is phrased as a statement about an existing object rather than as a rule about
    /// characters, unlike Validation_NameRules. Handbook_NameIsTaken and Attribute_NameIsTaken
    /// further down use the same sentence shape for other kinds of names.
    /// </summary>
    public static string Validation_UniqueName => Helpers.GetString("Объект с таким именем уже существует", "An object with this name already exist");

    /// <summary>
    /// The Move_ pair mirrors the Delete_ pair, with one slot each. The declaration order differs,
    /// which has no effect because each property is an independent member.
    /// </summary>
    public static string Move_ConfirmationTemplate => Helpers.GetString("Вы действительно хотите переместить {0}?", "Are you sure you want to move {0}?");
    public static string Move_DialogHeaderTemplate => Helpers.GetString("Перемещение {0}", "Move {0}");

    /// <summary>
    /// This holds the same pair of wordings as the Simulator property further down. Each is a
    /// separate property, so rewording one leaves the other unchanged.
    /// </summary>
    public static string Handlers_Simulator => Helpers.GetString("Симулятор", "Simulator");
    public static string IsEnabled => Helpers.GetString("Включен", "Enabled");
    public static string Handler_Simulator_Period => Helpers.GetString("Период", "Period");
    public static string Handler_Simulator_Amplitude => Helpers.GetString("Амплитуда", "Amplitude");
    public static string Properties => Helpers.GetString("Свойства", "Properties");
    public static string Handlers => Helpers.GetString("Обработчики", "Handlers");

    /// <summary>
    /// The Russian and English wordings of the handler names are not always literal translations.
    /// Here the Russian names the trigger ("on change") while the English says Change Alarm, so
    /// compare both wordings when editing.
    /// </summary>
    public static string Handlers_ChangeAlarm => Helpers.GetString("По изменению", "Change Alarm");
    public static string Handlers_Deadband => Helpers.GetString("Зона нечувствительности", "Deadband");
    public static string Handlers_InputOutput => Helpers.GetString("Ввод/Вывод", "Input/Output");
    public static string ConversionMode_Linear => Helpers.GetString("Линейный", "Linear");
    public static string ConversionMode_Sqrt => Helpers.GetString("Квадратичный", "Sqrt");

    public static string Handlers_InputOutput_ReadFrom => Helpers.GetString("Считывать из", "Read from");
    public static string Handlers_InputOutput_IsScalingEnabled => Helpers.GetString("Масштабировать", "Enable scaling");
    public static string Handlers_InputOutput_MaxRaw => Helpers.GetString("Максимум", "Maximum");
    /// <summary>
    /// MaxEu and MaxEuExt, and the Min pairs below, differ only by the added words about the range.
    /// Validation_MinExtMin and Validation_MaxExtMax quote the Minimum EU and Maximum EU wordings,
    /// so renaming these labels leaves those messages citing the old names.
    /// </summary>
    public static string Handlers_InputOutput_MaxEu => Helpers.GetString("Максимум ИЕ", "Maximum EU");
    public static string Handlers_InputOutput_MaxEuExt => Helpers.GetString("Максимум диапазона ИЕ", "Maximum of EU range");
    public static string Handlers_InputOutput_MinRaw => Helpers.GetString("Минимум", "Minimum");
    public static string Handlers_InputOutput_MinEu => Helpers.GetString("Минимум ИЕ", "Minimum EU");
    public static string Handlers_InputOutput_MinEuExt => Helpers.GetString("Минимум диапазона ИЕ", "Minimum of EU range");
    public static string Handlers_LimitAlarm => Helpers.GetString("По уровню", "Limit Alarm");
    public static string Handlers_InputOutput_ConversionMode => Helpers.GetString("Режим преобразования", "Conversion mode");
    public static string Handlers_InputOutput_IsClampingToEuEnabled => Helpers.GetString("Ограничить диапазоном ИЕ", "Clamp input to EU range");

    public static string Handlers_ValueDeadband => Helpers.GetString("Зона нечувст. по значению", "Value deadband");
    public static string Handlers_TimeDeadband => Helpers.GetString("Зона нечувст. по времени", "Time deadband");

    /// <summary>
    /// The English wordings are the short codes Hi and Lo, while the Russian wordings spell out the
    /// upper and lower bound in full. Validation_HiLo and Validation_LoHi use the same codes in
    /// English, with the word limit added.
    /// </summary>
    public static string Handlers_LimitAlarm_Hi => Helpers.GetString("Верхняя граница", "Hi");
    public static string Handlers_LimitAlarm_Lo => Helpers.GetString("Нижняя граница", "Lo");
    public static string Handlers_Priority => Helpers.GetString("Приоритет", "Priority");
    public static string Handlers_AlarmMessage => Helpers.GetString("Сообщение по тревоге", "Alarm message");
    public static string Handlers_Limit => Helpers.GetString("Уровень", "Limit");

    /// <summary>
    /// The period units Second, Minute, Hour and Day are declared around ChangesPer rather than
    /// together. Declaration order has no meaning in this class, because each property stands
    /// alone.
    /// </summary>
    public static string Handlers_RateOfChangeAlarm => Helpers.GetString("По скорости изменения", "Rate of Change Alarm");
    public static string Handlers_RateOfChangeAlarm_Second => Helpers.GetString("Секунда", "Second");
    public static string Handlers_RateOfChangeAlarm_Minute => Helpers.GetString("Минута", "Minute");
    public static string Handlers_RateOfChangeAlarm_Hour => Helpers.GetString("Час", "Hour");
    public static string Handlers_RateOfChangeAlarm_ChangesPer => Helpers.GetString("Временной промежуток", "Changes per");
    public static string Handlers_RateOfChangeAlarm_Day => Helpers.GetString("День", "Day");
    public static string Handlers_RateOfChangeAlarm_Up => Helpers.GetString("Скорость увеличения", "Up");
    public static string Handlers_RateOfChangeAlarm_Down => Helpers.GetString("Скорость снижения", "Down");

    /// <summary>
    /// The accepted prefix appears as literal text inside both wordings. Changing the prefix the
    /// client accepts therefore means editing both strings here as well.
    /// </summary>
    public static string Validation_OpcAddressRules => Helpers.GetString("Адрес должен начинаться с 'opc.tcp://'", "Address must start with ''opc.tcp://'");

    public static string Connector_HostAddress => Helpers.GetString("Адрес сервера", "Host address");
    public static string Connector_ConnectorName => Helpers.GetString("Имя коннектора", "Connector name");
    public static string Connector_UpdatePeriod => Helpers.GetString("Период обновления", "Update period");
    public static string Menu_CreateConnector => Helpers.GetString("Создать Коннектор", "Create Connector");
    public static string CreateConnector_DocumentHeader => Helpers.GetString("Создание Коннектора", "Create Connector");
    /// <summary>
    /// This follows the same pattern as the Basic and Scope templates: string.Format with "Line1"
    /// gives "Create Connector (Line1)" in English. Braces inside the inserted argument are copied
    /// as they are; only braces in the format string itself are parsed.
    /// </summary>
    public static string CreateConnector_DocumentHeaderTemplate => Helpers.GetString("Создание Коннектора ({0})", "Create Connector ({0})");
    public static string Tags => Helpers.GetString("Теги", "Tags");
    /// <summary>
    /// Template names are not uniform. These two end in _Template, others end in Template with no
    /// underscore, and DataImport_Xlsx_DuplicateColumns has a slot without any such suffix. Whether
    /// an entry needs string.Format depends on a {0} in its wording, not on its name.
    /// </summary>
    public static string BindToTag_Template => Helpers.GetString("Связать с тегом {0}", "Bind to tag {0}");
    public static string UnbindTag_Template => Helpers.GetString("Отвязать тег {0}", "Unbind tag {0}");
    public static string Validation_ConnectorName => Helpers.GetString("Нужно выбрать один из доступных коннекторов", "Need to select one of available connectors");

    /// <summary>
    /// Settings_Password, Connector_Password and AuthenticationMethod_Password share both wordings.
    /// They are separate properties, so rewording one leaves the others as they are.
    /// </summary>
    public static string Settings_Login => Helpers.GetString("Логин", "Login");
    public static string Settings_Password => Helpers.GetString("Пароль", "Password");
    public static string Next => Helpers.GetString("Далее", "Next");
    public static string Errors_NoConnection => Helpers.GetString("Не удалось установить соединение", "Unable to establish connection");
    /// <summary>
    /// This is a two-sentence prompt in each language. WelcomeHeader further down holds its first
    /// sentence on its own.
    /// </summary>
    public static string Welcome => Helpers.GetString("Добро пожаловать в клиент Telvalor.Desktop. Пожалуйста, укажите адрес сервера и данные аккаунта.", "Welcome to Telvalor.Desktop client. Please configure server address and account credentials.");
    /// <summary>
    /// The property is named Prev, while both wordings mean Back. It pairs with Next above.
    /// </summary>
    public static string Prev => Helpers.GetString("Назад", "Back");
    public static string Errors_WrongCredentials => Helpers.GetString("Неверный логин или пароль", "Wrong login or password");

    public static string Menu_CreateEtl => Helpers.GetString("Создать ETL", "Create ETL");
    public static string CreateEtl_DocumentHeader => Helpers.GetString("Создание ETL", "Create ETL");
    public static string ConnectionString => Helpers.GetString("Строка подключения", "Connection string");
    public static string Etl_BatchSizeElements => Helpers.GetString("Размер пакета, элементов", "Batch size, elements");
    public static string Etl_BatchInterval => Helpers.GetString("Период загрузки", "Upload interval");
    public static string Etl_EnsureStructureCreated => Helpers.GetString("Проверить структуру базы данных", "Check database structure");

    /// <summary>
    /// VariablesWatcher and AlarmsWatcher both use Monitor in English and the same Russian noun, so
    /// the two titles read as a pair.
    /// </summary>
    public static string VariablesWatcher => Helpers.GetString("Мониторинг переменных", "Variables Monitor");
    public static string ObjectName_ColumnHeader => Helpers.GetString("Объект", "Object");
    public static string VariableName_ColumnHeader => Helpers.GetString("Переменная", "Variable");
    public static string VariableValue_ColumnHeader => Helpers.GetString("Значение", "Value");
    public static string ProcessedTimestamp_ColumnHeader => Helpers.GetString("Обработано", "Processed");

    public static string VariablesSelector_DialogHeader => Helpers.GetString("Выбор переменных", "Variables selector");
    public static string Create => Helpers.GetString("Создать", "Create");
    /// <summary>
    /// Create and Update are generic action verbs. The Update_ entries elsewhere concern
    /// application updates and are separate texts.
    /// </summary>
    public static string Update => Helpers.GetString("Обновить", "Update");
    public static string Filter => Helpers.GetString("Фильтр", "Filter");
    public static string VariablesWizard_Objects => Helpers.GetString("Объекты", "Objects");
    public static string VariablesWizard_Variables => Helpers.GetString("Переменные", "Variables");
    public static string VariablesWizard_Selected => Helpers.GetString("Выбранные", "Selected");

    /// <summary>
    /// This is lower case in both languages, so it reads as a unit placed after a number. For
    /// example, "5 " + Durations_Sec gives "5 sec" with the English wording.
    /// </summary>
    public static string Durations_Sec => Helpers.GetString("сек", "sec");
    public static string Off => Helpers.GetString("Выкл", "Off");

    public static string Trends => Helpers.GetString("Тренды", "Trends");
    /// <summary>
    /// The TimeRange_Last entries are fixed presets, each with its number written into the text.
    /// The Russian wordings change form with the number (минута/минут, час/часа/часов), so a new
    /// preset needs its own correctly inflected wording rather than a shared template.
    /// </summary>
    public static string TimeRange_Last1Minute => Helpers.GetString("Последняя 1 минута", "Last 1 minute");
    public static string TimeRange_Last5Minutes => Helpers.GetString("Последние 5 минут", "Last 5 minutes");
    public static string TimeRange_Last15Minutes => Helpers.GetString("Последние 15 минут", "Last 15 minutes");
    public static string TimeRange_Last30Minutes => Helpers.GetString("Последние 30 минут", "Last 30 minutes");
    public static string TimeRange_Last1Hour => Helpers.GetString("Последний 1 час", "Last 1 hour");
    public static string TimeRange_Last3Hours => Helpers.GetString("Последние 3 часа", "Last 3 hours");
    public static string TimeRange_Last5Hours => Helpers.GetString("Последние 5 часов", "Last 5 hours");
    public static string TimeRange_Last12Hours => Helpers.GetString("Последние 12 часов", "Last 12 hours");
    public static string TimeRange_Last24Hours => Helpers.GetString("Последние 24 часа", "Last 24 hours");
    public static string TimeRange_From => Helpers.GetString("От", "From");
    public static string TimeRange_To => Helpers.GetString("До", "To");
    /// <summary>
    /// This differs from TimeRange_To only by letter case, in both languages. It suits a position
    /// in the middle of a phrase, where a capital letter would be out of place.
    /// </summary>
    public static string TimeRange_To_lowercase => Helpers.GetString("до", "to");
    public static string TimeRange_Absolute => Helpers.GetString("Временной отрезок", "Absolute time range");
    public static string TimeRange_Apply => Helpers.GetString("Установить отрезок", "Apply time range");

    public static string Simulator => Helpers.GetString("Симулятор", "Simulator");
    public static string Simulator_AmplitudeOffset => Helpers.GetString("Сдвиг амплитуды", "Amplitude offset");
    /// <summary>
    /// Both wordings already include the seconds unit after a comma, so no separate Durations_Sec
    /// is needed next to this label.
    /// </summary>
    public static string Simulator_SamplePeriodSeconds => Helpers.GetString("Период генерации, сек", "Sample period, seconds");
    public static string Simulator_SignalType => Helpers.GetString("Тип сигнала", "Signal type");

    public static string CreateSimulator_DocumentHeader => Helpers.GetString("Создание Симулятора", "Create Simulator");
    public static string Menu_CreateSimulator => Helpers.GetString("Cоздать Симулятор", "Create Simulator");
    public static string Simulator_VariablesCount => Helpers.GetString("Количество переменных", "Variables count");
    public static string Simulator_IsHistorianEnabled => Helpers.GetString("Включить запись в ХД", "Enable historian");

    public static string DataExport => Helpers.GetString("Экспорт данных", "Data export");
    public static string Resume => Helpers.GetString("Возобновить", "Resume");
    public static string Status => Helpers.GetString("Статус", "Status");
    public static string Completed => Helpers.GetString("Завершено", "Completed");
    public static string Error => Helpers.GetString("Ошибка", "Error");

    /// <summary>
    /// This template has one slot. With "name is empty", string.Format gives "Validation error:
    /// name is empty" in English, and the Russian wording also places the argument after a colon.
    /// </summary>
    public static string Validation_ErrorOccuredTemplate => Helpers.GetString("Ошибка валидации: {0}", "Validation error: {0}");

    /// <summary>
    /// Like the other top-level menu entries, the English wording has an underscore before one
    /// letter and the Russian does not.
    /// </summary>
    public static string Menu_Help => Helpers.GetString("Справка", "_Help");
    public static string Help_OpenLogsDirectory => Helpers.GetString("Открыть папку с логами", "Open Logs Directory");

    public static string Handlers_DeviationAlarm => Helpers.GetString("По отклонению", "Deviation Alarm");
    public static string Handlers_Tolerance => Helpers.GetString("Допуск", "Tolerance");

    /// <summary>
    /// The English wordings are the single words Minor and Major, while the Russian wordings spell
    /// out the severity in full. Validation_MajorMinor and Validation_MinorMajor refer to these two
    /// tolerances in the same way.
    /// </summary>
    public static string Handlers_DeviationAlarm_Minor => Helpers.GetString("Незначительная неисправность", "Minor");
    public static string Handlers_DeviationAlarm_Major => Helpers.GetString("Серьезная неисправность", "Major");

    public static string Handlers_Deviation_TargetValue => Helpers.GetString("Референсное значение", "Target");

    /// <summary>
    /// DataImport and DataImport_ImportInProgress have the same Russian wording but different
    /// English, so in Russian the title and the in-progress state read alike.
    /// </summary>
    public static string DataImport => Helpers.GetString("Импорт данных", "Data import");
    public static string DataImport_OpenFile => Helpers.GetString("Открыть файл", "Open File");
    public static string DataImport_SelectFile => Helpers.GetString("Выберите файл для импорта", "Select file to import");
    public static string DataImport_Object => Helpers.GetString("Объект", "Object");
    public static string DataImport_Variable => Helpers.GetString("Переменная", "Variable");
    public static string DataImport_TotalCount => Helpers.GetString("Всего значений", "Total Count");
    public static string DataImport_ReadyToImport => Helpers.GetString("Данные готовы к импорту", "Data is ready to be imported");
    /// <summary>
    /// This ends with a colon and a space in both languages, so a count can be appended directly.
    /// For example, DataImport_TotalValues + 42 gives "Total values: 42" with the English wording.
    /// DataImport_TotalCount above is the label without the colon.
    /// </summary>
    public static string DataImport_TotalValues => Helpers.GetString("Всего значений: ", "Total values: ");
    public static string DataImport_Start => Helpers.GetString("Начать", "Start");
    public static string DataImport_ImportInProgress => Helpers.GetString("Импорт данных", "Data import in progress");
    public static string DataImport_OpenAnotherFile => Helpers.GetString("Открыть другой файл", "Open Another File");
    public static string DataImport_CompletedSuccessfully => Helpers.GetString("Импорт успешно завершен", "Import completed successfully");
    public static string DataImport_ValidationInProgress => Helpers.GetString("Валидация", "Validation in progress");
    public static string DataImport_InvalidVariableNameTemplate => Helpers.GetString("Неверный формат имени переменной: {0}", "Incorrect variable name format: {0}");
    /// <summary>
    /// This template has two slots, object first and variable second. With "Pump" and "Speed",
    /// string.Format gives "Object Pump has no variable named Speed"; swapping the arguments swaps
    /// the names. Passing only one argument throws FormatException, because index 1 is unbound.
    /// </summary>
    public static string DataImport_VariableNotFoundTemplate => Helpers.GetString("У объекта {0} нет переменной с именем {1}", "Object {0} has no variable named {1}");
    /// <summary>
    /// string.Format turns the argument into text with its ToString. With the integer 3, the
    /// English wording gives "Empty variable name in column 3".
    /// </summary>
    public static string DataImport_EmptyVariableNameTemplate => Helpers.GetString("Не указано имя переменной в столбце {0}", "Empty variable name in column {0}");

    public static string Trends_NoVariablesSelected => Helpers.GetString("Переменные не выбраны", "No variables selected");

    public static string Handbooks => Helpers.GetString("Справочники", "Handbooks");
    public static string Handbook_NameIsTaken => Helpers.GetString("Справочник с таким именем уже существует", "Handbook with this name already exists");
    public static string CreateHandbook_DialogHeader => Helpers.GetString("Создание справочника", "Create Handbook");
    public static string AddHandbookNode_DialogHeader => Helpers.GetString("Добавление узла в справочник", "Add new handbook node");

    public static string Attributes => Helpers.GetString("Атрибуты", "Attributes");
    /// <summary>
    /// AttributeType_String and VariableKind_String share both wordings, while
    /// Connector_TagType_String uses a different Russian adjective form for the same idea.
    /// </summary>
    public static string AttributeType_String => Helpers.GetString("Строка", "String");
    public static string AttributeType_Float => Helpers.GetString("Число", "Float");
    public static string AttributeType_HandbookValue => Helpers.GetString("Значение из справочника", "Handbook Value");
    public static string Type => Helpers.GetString("Тип", "Type");
    public static string Handbook => Helpers.GetString("Справочник", "Handbook");
    public static string SelectFromHandbook => Helpers.GetString("Выбрать из справочника", "Select from handbook");
    public static string Value => Helpers.GetString("Значение", "Value");
    public static string Attribute_NameIsTaken => Helpers.GetString("Атрибут с таким именем уже существует", "Attribute with this name already exists");
    public static string CreateAttribute_DialogHeader => Helpers.GetString("Создание атрибута", "Create Attribute");
    public static string EditAttribute_DialogHeader => Helpers.GetString("Редактирование атрибута", "Edit attribute");
    public static string EditHandbookNode_DialogHeader => Helpers.GetString("Редактирование узла справочника", "Edit handbook node");


    public static string NotCompleted => Helpers.GetString("Не завершено", "Not completed");
    /// <summary>
    /// BrowsingStartedAt is a plain label. Connector_BrowsingInProgress_Template is the slot
    /// version that places a start time inside a sentence.
    /// </summary>
    public static string BrowsingStartedAt => Helpers.GetString("Начато", "Started at");
    public static string TagsBrowsingInfo => Helpers.GetString("Обнаружение тегов", "Tags browsing info");
    public static string ForceUpdate => Helpers.GetString("Обновить принудительно", "Force update");
    public static string RestoreTemplateParameters => Helpers.GetString("Вернуть параметры из шаблона", "Restore template parameters");

    /// <summary>
    /// UnknownHandlerKind is a fixed text, while UnknownHandlerNameTemplate embeds a name. For
    /// example, string.Format with "Foo" gives "Unknown: Foo" in English.
    /// </summary>
    public static string UnknownHandlerKind => Helpers.GetString("Неизвестный тип обработчика", "Unknown handler kind");
    public static string UnknownHandlerNameTemplate => Helpers.GetString("Неизвестный: {0}", "Unknown: {0}");
    public static string Handlers_Analytic_Average => Helpers.GetString("Среднее", "Average");
    public static string Handlers_Analytic_Min => Helpers.GetString("Минимум", "Minimum");
    public static string Handlers_Analytic_Max => Helpers.GetString("Максимум", "Maximum");
    /// <summary>
    /// Entries can be combined. string.Format(Handlers_AnalyticGroupTemplate,
    /// Handlers_Analytic_Average) gives "Analytic: Average" when both reads return English, and
    /// "Аналитика: Среднее" when both return Russian. The two parts come from two separate
    /// GetString calls.
    /// </summary>
    public static string Handlers_AnalyticGroupTemplate => Helpers.GetString("Аналитика: {0}", "Analytic: {0}");
    public static string Handlers_Analytic_FrameSize => Helpers.GetString("Окно", "Frame size");
    /// <summary>
    /// These are frame sizes from one minute to one month, each with its count written into the
    /// text. They are labels only and carry no duration value.
    /// </summary>
    public static string FrameSize_OneMinute => Helpers.GetString("1 минута", "1 minute");
    public static string FrameSize_FiveMinutes => Helpers.GetString("5 минут", "5 minutes");
    public static string FrameSize_OneHour => Helpers.GetString("1 час", "1 hour");
    public static string FrameSize_OneDay => Helpers.GetString("1 день", "1 day");
    public static string FrameSize_OneMonth => Helpers.GetString("1 месяц", "1 month");
    /// <summary>
    /// The English wording says UTC offset while the Russian names a time zone, so the two wordings
    /// describe the same setting from different angles.
    /// </summary>
    public static string UtcOffset => Helpers.GetString("Часовой пояс", "UTC offset");
    public static string Handlers_Analytic_IsRealtime => Helpers.GetString("Вычислять по каждому изменению", "Realtime evaluation");
    public static string Handlers_Analytic_Total => Helpers.GetString("Сумма", "Total");
    public static string Handlers_Analytic_Median => Helpers.GetString("Медиана", "Median");
    public static string Handlers_Analytic_Median_MedianCacheSize => Helpers.GetString("Размер кэша вычисленных значений", "Calculated values cache size");
    public static string Handlers_Analytic_Median_LastValuesCacheSize => Helpers.GetString("Размер кэша полученных значений", "Received values cache size");
    public static string Handlers_Analytic_WeightedAverage => Helpers.GetString("Средневзвешенное", "Weighted average");
    public static string Handlers_Analytic_WeightVariableName => Helpers.GetString("Переменная с весами", "Weights variable");

    public static string Validation_EmptyField => Helpers.GetString("Поле не должно быть пустым", "Field can not be empty");
    /// <summary>
    /// Validation_MinMax and Validation_MaxMin state one rule from each field's side. Hi/Lo,
    /// Major/Minor and From/To further down use the same pairing.
    /// </summary>
    public static string Validation_MinMax => Helpers.GetString("Минимум должен быть меньше максимума", "The minumum must be less than the maximum");
    public static string Validation_MaxMin => Helpers.GetString("Максимум должен быть больше минимума", "The maximum must be greater than the minimum");

    public static string WelcomeHeader => Helpers.GetString("Добро пожаловать в клиент Telvalor.Desktop", "Welcome to Telvalor.Desktop client");
    public static string VariableKind_Numeric => Helpers.GetString("Числовое", "Numeric");
    public static string VariableKind_String => Helpers.GetString("Строка", "String");

    /// <summary>
    /// These are group names for the node tree. Nodes_Etl uses the same text in both languages, and
    /// Nodes_Project further down adds one more group.
    /// </summary>
    public static string Nodes_Channels => Helpers.GetString("Каналы", "Channels");
    public static string Nodes_BasicKind => Helpers.GetString("Базовые объекты", "Basic Kind");
    public static string Nodes_ScopeKind => Helpers.GetString("Групповые объекты", "Scope Kind");
    public static string Nodes_Connectors => Helpers.GetString("Коннекторы", "Connectors");
    public static string Nodes_Etl => Helpers.GetString("ETL", "ETL");
    public static string Nodes_Simulators => Helpers.GetString("Симуляторы", "Simulators");
    public static string Nodes_UnassignedScope => Helpers.GetString("Без группы", "Unassigned Scope");

    public static string WaveType_Sine => Helpers.GetString("Синус", "Sine");
    public static string WaveType_SawTooth => Helpers.GetString("Пила", "SawTooth");
    public static string WaveType_Square => Helpers.GetString("Прямоугольник", "Square");
    public static string WaveType_Triangle => Helpers.GetString("Треугольник", "Triangle");

    public static string SimulatorKind_Wave => Helpers.GetString("Волна", "Wave");
    public static string SimulatorKind_Random => Helpers.GetString("Случайные значения", "Random values");

    public static string Variable_IsHistorize => Helpers.GetString("Запись в ХД", "Write to database");

    public static string Scope_ColumnHeader => Helpers.GetString("Группа", "Scope");

    /// <summary>
    /// These are default display names, one per object kind. Metric_, Schedule_, Splitter_ and
    /// Mnemoscheme_DefaultDisplayName further down extend the same set.
    /// </summary>
    public static string Basic_DefaultDisplayName => Helpers.GetString("Новый базовый объект", "New basic object");
    public static string Scope_DefaultDisplayName => Helpers.GetString("Новый групповой объект", "New scope object");
    public static string Connector_DefaultDisplayName => Helpers.GetString("Новый коннектор", "New connector");
    public static string Template_DefaultDisplayName => Helpers.GetString("Новый шаблон", "New template");
    public static string Simulator_DefaultDisplayName => Helpers.GetString("Новый симулятор", "New simulator");
    public static string Variable => Helpers.GetString("Переменная", "Variable");

    public static string TemplateKind_Basic => Helpers.GetString("Базовый объект", "Basic");
    public static string TemplateKind_Scope => Helpers.GetString("Групповой объект", "Scope");
    public static string TemplateKind_Connector => Helpers.GetString("Коннектор", "Connector");

    /// <summary>
    /// Connector_HostAlternativeAddress near the end has the same Russian wording but different
    /// English. They are two properties, so a view reading one does not pick up edits made to the
    /// other.
    /// </summary>
    public static string Connector_HostAddressAlternative => Helpers.GetString("Альтернативный адрес сервера", "Alternative host address");
    public static string Connector_ServerName => Helpers.GetString("Имя сервера", "Server name");
    public static string Connector_TimeBeforeArchive => Helpers.GetString("Время до архивирования", "Time before archive");
    public static string Connector_MaxValuesStoringTime => Helpers.GetString("Время хранения значений", "Max storing time");
    /// <summary>
    /// These entries label a reserve connector's settings. The model names themselves are
    /// Connector_ActiveActiveModel and Connector_ActivePassiveModel further down.
    /// </summary>
    public static string Connector_RedundancyConfiguration => Helpers.GetString("Кофигурация резервного коннектора", "Reserve connector configuration");
    public static string Connector_PrimaryIp => Helpers.GetString("Основной коннектор (ip + порт)", "Primary ip");
    public static string Connector_ReserveModel => Helpers.GetString("Модель резервирования", "Reserve model");
    public static string Connector_HealthcheckPeriod => Helpers.GetString("Частота опроса основного коннектора", "Helthcheck period");

    /// <summary>
    /// $value is literal text, not a composite-format slot, so string.Format leaves it untouched.
    /// It appears unchanged in both wordings, so any code that replaces the token behaves the same
    /// for either language.
    /// </summary>
    public static string ChangeAlarmHandler_DefaultMessage => Helpers.GetString("Новое значение $value", "Value changed to $value");

    public static string Connector_AvailableTagsQuery => Helpers.GetString("Запрос списка тегов", "Available tags query");
    public static string Connector_ValueUpdatesQuery => Helpers.GetString("Запрос последних значений", "Value updates query");

    /// <summary>
    /// HiLo speaks from the upper limit's side and LoHi from the lower limit's side. The MajorMinor
    /// and MinorMajor pair below does the same for tolerances.
    /// </summary>
    public static string Validation_HiLo => Helpers.GetString("Верхняя граница должна быть больше нижней", "Hi limit must be greater than Lo limit");
    public static string Validation_LoHi => Helpers.GetString("Нижняя граница должна быть меньше верхней", "Lo limit must be less than Hi limit");
    public static string Validation_MajorMinor => Helpers.GetString("Допуск серьезной неисправности должен быть больше допуска незначительной неисправности", "Major tolerance must be greater than minor tolerance");
    public static string Validation_MinorMajor => Helpers.GetString("Допуск незначительной неисправности должен быть меньше допуска серьезной неисправности", "Minor tolerance must be less than major tolerance");

    public static string RecalculateAnalytics => Helpers.GetString("Пересчитать аналитики", "Recalculate analytics");

    /// <summary>
    /// Etl_Extractor and Etl_Streamer name two ETL modes. The Russian wordings describe the modes
    /// ("over a period", "streaming") rather than translating the English words.
    /// </summary>
    public static string Etl_Extractor => Helpers.GetString("За период", "Extractor");
    public static string Etl_Streamer => Helpers.GetString("Потоковый", "Streamer");
    public static string Etl_DestinationKind => Helpers.GetString("Получатель", "Destination");
    public static string Etl_TableName => Helpers.GetString("Таблица", "Table");
    public static string Etl_CertLink => Helpers.GetString("Ссылка на сертификат", "Certificate link");
    public static string Etl_SchemaName => Helpers.GetString("Схема", "Schema");

    public static string Validation_FromTo => Helpers.GetString("Значение 'От' должно быть меньше значения 'До'", "'From' value must be less than 'To' value");
    public static string Validation_ToFrom => Helpers.GetString("Значение 'До' должно быть больше значения 'От'", "'To' value must be greater than 'From' value");

    /// <summary>
    /// Etl_CanNotUpdateWhileWorkingOrPaused quotes the Russian wordings of EtlStatus_Working and
    /// EtlStatus_Paused inside quotes. Those two status texts must stay in step with that message;
    /// the English message does not quote them.
    /// </summary>
    public static string EtlStatus => Helpers.GetString("Статус ETL", "ETL Status");
    public static string Start => Helpers.GetString("Запустить", "Start");
    public static string Stop => Helpers.GetString("Остановить", "Stop");
    public static string Pause => Helpers.GetString("Приостановить", "Pause");
    /// <summary>
    /// Both wordings carry the seconds unit in the label itself.
    /// </summary>
    public static string Etl_ExtractorShift => Helpers.GetString("Осталось выгрузить, сек", "Seconds to unload");

    public static string EtlStatus_Unknown => Helpers.GetString("Неизвестный", "Unknown");
    public static string EtlStatus_Created => Helpers.GetString("Создан", "Created");
    public static string EtlStatus_Working => Helpers.GetString("В работе", "Working");
    public static string EtlStatus_Paused => Helpers.GetString("Приостановлен", "Paused");
    public static string EtlStatus_Failed => Helpers.GetString("Ошибка", "Failed");
    public static string EtlStatus_Stopped => Helpers.GetString("Остановлен", "Stopped");

    public static string Etl_StreamerLag => Helpers.GetString("Отставание, сек", "Lag, sec");

    /// <summary>
    /// Help_CheckForUpdates is the menu wording, and the Update_ entries word the possible
    /// outcomes: none available, an error, or success.
    /// </summary>
    public static string Update_NoUpdatesAvailable => Helpers.GetString("Установлена последняя версия приложения", "No updates available");
    public static string Help_CheckForUpdates => Helpers.GetString("Проверить наличие обновлений", "Check for updates");

    public static string Update_Error => Helpers.GetString("Ошибка обновления", "Application update process error");
    /// <summary>
    /// This ends with a question, so it suits a yes/no prompt answered with the generic Yes and No
    /// above.
    /// </summary>
    public static string Update_Success => Helpers.GetString("Обновление завершено. Перезапустить сейчас?", "Updated successfully. Restart now?");

    public static string CreateProfileFromConfiguration => Helpers.GetString("Создать профиль из текущей конфигурации", "Create profile from current configuration");
    public static string Profile => Helpers.GetString("Профиль", "Profile");
    public static string Timestamp => Helpers.GetString("Метка времени", "Timestamp");
    public static string DataImport_Column => Helpers.GetString("Столбец", "Column");
    public static string Format => Helpers.GetString("Формат", "Format");
    public static string DataImport_Mappings => Helpers.GetString("Связь столбцов с переменными", "Mappings");
    public static string DataImport_ImportTo => Helpers.GetString("Выгрузить в", "Import to");
    public static string DataImport_HeadersAreMissing => Helpers.GetString("В файле отсутствуют названия столбцов", "Data headers are missing");
    public static string DataImport_DataRowsAreMissing => Helpers.GetString("Файл не содержит строк с данными", "Data rows are missing");
    /// <summary>
    /// FirstTimestampValueInFile and FirstTimestampParsedValue label a raw value and its parsed
    /// form. DataImport_UnableToParseTimestamp is the text for when no parsed form comes out.
    /// </summary>
    public static string DataImport_FirstTimestampValueInFile => Helpers.GetString("Первое значение в файле", "First value in file");
    public static string DataImport_FirstTimestampParsedValue => Helpers.GetString("Первое обработанное значение", "First parsed value");
    public static string DataImport_UnableToParseTimestamp => Helpers.GetString("Не удалось получить метку времени, уточните формат", "Unable to parse timestamp, specify format");
    public static string Etl_Loaded => Helpers.GetString("Отгружено записей", "Loaded");
    /// <summary>
    /// This states the same rules as Validation_NameRules as one sentence without a line break, and
    /// without naming the field.
    /// </summary>
    public static string Validation_LatinNameWithSymbols => Helpers.GetString("Значение должно начинаться с буквы, может состоять из букв латинского алфавита, цифр и знаков подчеркивания", "Value must begin with a letter, may consists of latin letters, digits and the underscore characters");
    public static string Etl_CanNotUpdateWhileWorkingOrPaused => Helpers.GetString("Нельзя обновить ETL со статусом 'В работе' или 'Приостановлен'", "Can't update ETL while it is working or paused");
    /// <summary>
    /// StatusColon carries its colon in both wordings, while Status above does not. Choose between
    /// them according to whether the caller adds punctuation itself.
    /// </summary>
    public static string StatusColon => Helpers.GetString("Статус:", "Status:");
    public static string Etl_Backoffs => Helpers.GetString("Паузы между попытками", "Sleep durations");

    /// <summary>
    /// The wording says "less or equal", so equal values meet the stated rule. A range minimum of 0
    /// with a Minimum EU of 0 satisfies it, unlike Validation_MinMax, whose wording excludes
    /// equality.
    /// </summary>
    public static string Validation_MinExtMin => Helpers.GetString("Значение должно быть меньше или равно Минимум ИЕ", "Value must be less or equal to Minimum EU");
    public static string Validation_MaxExtMax => Helpers.GetString("Значение должно быть больше или равно Максимум ИЕ", "Value must be greater or equal to Maximum EU");

    /// <summary>
    /// The three noun forms keyed 1, 2 and 5 follow the Russian one/few/many pattern. By the usual
    /// rule, 1 and 21 take the 1 form, 2 to 4 and 22 take the 2 form, and 5 to 20 and 25 take the 5
    /// form. English has two forms, so the 2 and 5 entries hold the same plural word. This class
    /// supplies only the words and takes no count.
    /// </summary>
    public static string Plural_Variable1 => Helpers.GetString("переменная", "variable");
    public static string Plural_Variable2 => Helpers.GetString("переменные", "variables");
    public static string Plural_Variable5 => Helpers.GetString("переменных", "variables");

    /// <summary>
    /// This uses the same three-form layout for tag. The Russian 2 and 5 forms differ (тега,
    /// тегов), while English repeats tags.
    /// </summary>
    public static string Plural_Tag1 => Helpers.GetString("тег", "tag");
    public static string Plural_Tag2 => Helpers.GetString("тега", "tags");
    public static string Plural_Tag5 => Helpers.GetString("тегов", "tags");

    public static string ExportCsv => Helpers.GetString("Экспортировать в csv файл", "Export to csv file");
    public static string ImportCsv => Helpers.GetString("Импортировать из csv файла", "Import from csv file");
    public static string ExportError => Helpers.GetString("Ошибка экспорта", "Export error");
    public static string ImportError => Helpers.GetString("Ошибка импорта", "Import error");
    public static string VariablesEditor_ImportError_NameDuplicateInFile => Helpers.GetString("Файл содержит несколько переменных с одинаковым именем", "There are name duplicates in file");
    /// <summary>
    /// This template has one slot for the tag identifier. For example, string.Format with "T-17"
    /// gives "Connector does not have tag with id T-17" in English.
    /// </summary>
    public static string VariablesEditor_ImportError_UnknownTagTemplate => Helpers.GetString("У коннектора нет тега с идентификатором {0}", "Connector does not have tag with id {0}");

    public static string Nodes_Project => Helpers.GetString("Проект", "Project");
    public static string VariablesEditor_ImportError_UnknownTypeTemplate => Helpers.GetString("Невалидный тип переменной: {0}", "Invalid variable type: {0}");
    public static string AddParameter => Helpers.GetString("Добавить параметр", "Add parameter");
    /// <summary>
    /// AccessDenied and AccessDenied_Message share the English wording Access denied but differ in
    /// Russian, where this one adds a phrase about viewing. They are not interchangeable for
    /// Russian text.
    /// </summary>
    public static string AccessDenied => Helpers.GetString("Недостаточно прав для просмотра", "Access denied");
    public static string Encoding => Helpers.GetString("Кодировка", "Encoding");
    public static string File => Helpers.GetString("Файл", "File");

    public static string DataImport_CsvFormatError => Helpers.GetString("Не удалось прочитать файл, уточните кодировку и разделитель", "Unable to read file, specify encoding and delimiter");
    /// <summary>
    /// The Delimiter_ entries name separator choices as labels only; the separator characters
    /// themselves are not stored here. Delimeter_DelimiterChar further down uses a different prefix
    /// spelling, so a search by prefix alone misses it.
    /// </summary>
    public static string Delimiter => Helpers.GetString("Разделитель", "Delimiter");
    public static string Delimiter_Comma => Helpers.GetString("Запятая", "Comma");
    public static string Delimiter_Space => Helpers.GetString("Пробел", "Space");
    public static string Delimiter_Semicolon => Helpers.GetString("Точка с запятой", "Semicolon");
    public static string Delimiter_Tab => Helpers.GetString("Табуляция", "Tab");
    public static string Delimiter_Custom => Helpers.GetString("Пользовательский", "Custom");
    public static string ApplyToAllSheets => Helpers.GetString("Применить ко всем листам", "Apply to all sheets");
    public static string DataImport_Csv_DuplicateColumns => Helpers.GetString("Файл содержит колонки с одинаковым именем", "File contains columns with the same name");
    /// <summary>
    /// This has a {0} slot for the sheet name even though its name lacks the word Template. For
    /// example, string.Format with "Data" gives "Sheet Data contains columns with the same name".
    /// </summary>
    public static string DataImport_Xlsx_DuplicateColumns => Helpers.GetString("Лист {0} содержит колонки с одинаковым именем", "Sheet {0} contains columns with the same name");
    /// <summary>
    /// Line breaks surround the slot, so a multi-line list passed as {0} sits on its own lines.
    /// With "Sheet2\nSheet3", the English wording becomes four lines: the heading, Sheet2, Sheet3
    /// and Proceed?. The Russian wording adds a sentence that the English wording does not have.
    /// </summary>
    public static string DataImport_Xlsx_LessSheetsThanProfileTemplate => Helpers.GetString("Импортируемый файл содержит меньше листов, чем профиль конфигурации. Возможен импорт данных без учета листов:\n{0}\nПродолжить?", "Profile sheets are missing from file:\n{0}\nProceed?");
    /// <summary>
    /// This mirrors the entry above for the opposite case. The same multi-line argument works, and
    /// here too the Russian wording says more than the English.
    /// </summary>
    public static string DataImport_Xlsx_MoreSheetsThanProfileTemplate => Helpers.GetString("Импортируемый файл содержит больше листов, чем профиль конфигурации. Возможен импорт данных без учета листов:\n{0}\nПродолжить?", "File contains not configured sheets that are not in profile:\n{0}\nProceed?");
    public static string Menu_CreateMetric => Helpers.GetString("Создать Метрику", "Create Metric");
    public static string CreateMetric_DocumentHeader => Helpers.GetString("Создание Метрики", "Create Metric");
    public static string Metric_DefaultDisplayName => Helpers.GetString("Новая метрика", "New metric");
    public static string Nodes_Metrics => Helpers.GetString("Метрики", "Metrics");

    /// <summary>
    /// Windows labels a group. The MetricWindow_ entries below name window lengths from Minute to
    /// Year, with Quarter and Week added further down.
    /// </summary>
    public static string Windows => Helpers.GetString("Окна", "Windows");
    public static string MetricWindow_Minute => Helpers.GetString("Минута", "Minute");
    public static string MetricWindow_FiveMinutes => Helpers.GetString("Пять минут", "Five minutes");
    public static string MetricWindow_Hour => Helpers.GetString("Час", "Hour");
    public static string MetricWindow_Day => Helpers.GetString("День", "Day");
    public static string MetricWindow_Month => Helpers.GetString("Месяц", "Month");
    public static string MetricWindow_Year => Helpers.GetString("Год", "Year");
    public static string Sources => Helpers.GetString("Источники", "Sources");
    public static string Source => Helpers.GetString("Источник", "Source");
    public static string Alias => Helpers.GetString("Алиас", "Alias");
    public static string Script => Helpers.GetString("Скрипт", "Script");
    public static string AccessDenied_Message => Helpers.GetString("Недостаточно прав", "Access denied");

    /// <summary>
    /// The DockAvalonia_ entries word commands for tabs and panels. Close, CloseOtherTabs,
    /// CloseAllTabs and the left and right variants differ only in which tabs they name.
    /// </summary>
    public static string DockAvalonia_Float => Helpers.GetString("Открепить", "Float");
    public static string DockAvalonia_Close => Helpers.GetString("Закрыть", "Close");
    public static string DockAvalonia_CloseOtherTabs => Helpers.GetString("Закрыть другие вкладки", "Close other tabs");
    public static string DockAvalonia_CloseAllTabs => Helpers.GetString("Закрыть все вкладки", "Close all tabs");
    public static string DockAvalonia_CloseTabsToTheLeft => Helpers.GetString("Закрыть вкладки слева", "Close tabs to the left");
    public static string DockAvalonia_CloseTabsToTheRight => Helpers.GetString("Закрыть вкладки справа", "Close tabs to the right");
    public static string DockAvalonia_Show => Helpers.GetString("Показать", "Show");
    public static string DockAvalonia_Hide => Helpers.GetString("Скрыть", "Hide");
    public static string Profile_NotSelected => Helpers.GetString("Не выбран", "Not selected");
    public static string PermissionRegistry => Helpers.GetString("Права доступа", "Permissions");
    public static string Permission_User => Helpers.GetString("Пользователь", "User");
    /// <summary>
    /// These are the reserve model names shown under the Connector_ReserveModel label.
    /// </summary>
    public static string Connector_ActiveActiveModel => Helpers.GetString("Активный-Активный", "Active-Active");
    public static string Connector_ActivePassiveModel => Helpers.GetString("Активный-Пассивный", "Active-Passive");
    public static string Connectors_Status => Helpers.GetString("Состояние коннекторов", "Connectors status");
    /// <summary>
    /// Connector_Healthy and Connector_Unhealthy are state values, while Connector_IsHealthy
    /// further down is the label of the field that shows them.
    /// </summary>
    public static string Connector_Healthy => Helpers.GetString("Без сбоев", "Healthy");
    public static string Connector_IsConfigurationAccepted => Helpers.GetString("Применена конфигурация", "Is configuration accepted");
    public static string Connector_IsHealthy => Helpers.GetString("Стабильность работы", "Is healthy");
    public static string Connector_LastActivityDateTime => Helpers.GetString("Последняя активность", "Last activity");
    public static string Connector_Primary => Helpers.GetString("Основной", "Primary");
    public static string Connector_Reserve => Helpers.GetString("Резервный", "Reserve");
    public static string Connector_Status => Helpers.GetString("Статус", "Status");
    public static string Connector_Unhealthy => Helpers.GetString("Есть сбои", "Unhealty");
    public static string Permission_Object => Helpers.GetString("Объект", "Object");
    public static string Permission_Issuer => Helpers.GetString("Кем выдано", "Issuer");
    public static string Permission_IssuedAt => Helpers.GetString("Когда выдано", "Issued at");
    public static string CreatePermission_DialogHeader => Helpers.GetString("Выдача прав", "Assign permission");

    /// <summary>
    /// ServerSettings_DialogHeader and Menu_ServerSettings have identical wordings in both
    /// languages, unlike most menu and header pairs in this class.
    /// </summary>
    public static string ServerSettings_DialogHeader => Helpers.GetString("Настройки сервера", "Server settings");
    public static string Menu_ServerSettings => Helpers.GetString("Настройки сервера", "Server settings");
    /// <summary>
    /// This template has two slots, row first and detail second. With 12 and "abc", string.Format
    /// gives "Unable to read value at row 12 : abc"; the spaces around the colon are part of both
    /// wordings.
    /// </summary>
    public static string DataImport_UnableToReadValueTemplate => Helpers.GetString("Не удалось прочитать значение в строке {0} : {1}", "Unable to read value at row {0} : {1}");

    /// <summary>
    /// These are error texts for single rows. DataImport_RowNumber, DataImport_ErrorMessage,
    /// DataImport_Value and DataImport_Sheet are the matching labels.
    /// </summary>
    public static string DataImport_ValidationError_InvalidColumnsCount => Helpers.GetString("Неверное количество столбцов", "Colums count is invalid");
    public static string DataImport_ValidationError_InvalidTimestamp => Helpers.GetString("Неверный формат метки времени", "Timestamp format is invalid");
    public static string DataImport_ValidationError_InvalidNumericValue => Helpers.GetString("Неверное числовое значение", "Numeric value is invalid");
    public static string DataImport_FileContainsErrors => Helpers.GetString("В файле содержатся ошибки", "File contains errors");
    public static string DataImport_RowNumber => Helpers.GetString("Строка", "Row");
    public static string DataImport_ErrorMessage => Helpers.GetString("Ошибка", "Error");
    public static string DataImport_Value => Helpers.GetString("Значение", "Value");
    public static string DataImport_Sheet => Helpers.GetString("Лист", "Sheet");
    public static string Validation_WrongTypeVariable => Helpers.GetString("Переменная-источник должа быть того же типа что и текущая", "Source variable must be the same type as current");

    public static string Delimeter_DelimiterChar => Helpers.GetString("Символ-разделитель", "Delimiter char");
    public static string DataImport_ApplyAlarmHandlers => Helpers.GetString("Применять обработчики тревог", "Apply alarm handlers");

    /// <summary>
    /// Schedule_ShiftsCount and Schedule_ShiftOrder end with an asterisk in both languages, so the
    /// mark appears whichever wording is returned. MetricHistory_Comment further down does the
    /// same.
    /// </summary>
    public static string Schedule_ShiftsCount => Helpers.GetString("Количество смен*", "Shifts count*");
    public static string Schedule_Start => Helpers.GetString("Начало работ", "Schedule start time");
    public static string Schedule_Finish => Helpers.GetString("Окончание работ", "Schedule end time");
    public static string Schedule_IsDefault => Helpers.GetString("Расписание по умолчанию", "Default schedule");
    public static string Schedule_Shifts => Helpers.GetString("Перечень смен", "Shifts");
    public static string Schedule_DeletedShifts => Helpers.GetString("Удаленные смены", "Deleted shifts");
    public static string Schedule_ShiftOrder => Helpers.GetString("Номер смены*", "Shift order*");
    public static string Schedule_ShiftStart => Helpers.GetString("Начало смены", "Shift start time");
    public static string Schedule_ShiftEnd => Helpers.GetString("Окончание смены", "Shift finish time");
    public static string Menu_CreateSchedule => Helpers.GetString("Создать Расписание", "Create Schedule");
    public static string CreateSchedule_DocumentHeader => Helpers.GetString("Создание Расписания", "Create Schedule");
    /// <summary>
    /// These are tip texts for the two asterisked fields: ShiftOrderTip explains the numbering, and
    /// ShiftsCountTip explains what the count is for.
    /// </summary>
    public static string Schedule_ShiftOrderTip => Helpers.GetString("Нумерация смен, принятая на предприятии. Начало технологических суток отсчитывается от начала смены с номером 1", "Shifts ordering established in th company. Start of a technological day defines the shift with order 1");
    public static string Schedule_ShiftsCountTip => Helpers.GetString("Введите количество смен в графике для формирования таблицы смен", "Define the count of shift to form a shifts table");
    /// <summary>
    /// This ends with a question, so it is a yes/no prompt. Schedule_SaveScheduleHeader below is
    /// the matching title.
    /// </summary>
    public static string Schedule_ScheduleIsNotOrderebByTime => Helpers.GetString("В расписании есть наложения смен или пробелы между ними, продолжить?", "Schedule contains spaces or overlays, proceed?");
    public static string Schedule_SaveScheduleHeader => Helpers.GetString("Сохранение расписания", "Schedule saving");
    public static string Nodes_Schedule => Helpers.GetString("Расписания", "Schedules");
    /// <summary>
    /// The Schedule_Window entries give full names for technological windows. The
    /// MetricWindow_Schedule entries further down give the shortened forms (Shift, Tech day, Tech
    /// month, Tech year).
    /// </summary>
    public static string Schedule_TechnologicalYear => Helpers.GetString("Технологический год", "Technological year");
    public static string Schedule_WindowDay => Helpers.GetString("Технологические сутки", "Technological day");
    public static string Schedule_WindowMonth => Helpers.GetString("Технологический месяц", "Technological month");
    public static string Schedule_WindowShift => Helpers.GetString("Смена", "Shift");
    public static string Schedule => Helpers.GetString("Расписание", "Schedule");
    public static string Metric_AstonomicalWindows => Helpers.GetString("Астрономические окна", "Astronomical windows");
    public static string Metric_TechnologicalWindows => Helpers.GetString("Технологические окна", "Technological windows");
    public static string Values => Helpers.GetString("Значения", "Values");
    public static string Window => Helpers.GetString("Окно", "Window");
    public static string WindowStart => Helpers.GetString("Начало окна", "Window start");
    public static string Connector_PersistentParameterAlias => Helpers.GetString("Шаблон сохраняемого параметра", "Persistent parameter alias");
    public static string Connector_PersistentParameterQuery => Helpers.GetString("Запрос обновления сохраняемого параметра", "Persistent parameter init query");
    /// <summary>
    /// Several of these share wordings with the Handlers_Analytic_ entries (Maximum, Minimum,
    /// Median, Weighted average) but are separate properties.
    /// </summary>
    public static string MetricScript_Sum => Helpers.GetString("Сумма", "Sum");
    public static string MetricScript_Maximum => Helpers.GetString("Максимум", "Maximum");
    public static string MetricScript_Minimum => Helpers.GetString("Минимум", "Minimum");
    public static string MetricScript_Median => Helpers.GetString("Медиана", "Median");
    public static string MetricScript_Average => Helpers.GetString("Среднее", "Average");
    public static string MetricScript_MovingAverage => Helpers.GetString("Скользящее среднее", "Moving average");
    public static string MetricScript_WeightedAverage => Helpers.GetString("Средневзвешенное", "Weighted average");

    public static string Connector_TagType_Undefined => Helpers.GetString("Неопределенный", "Undefined");
    public static string Connector_TagType_Numeric => Helpers.GetString("Числовой", "Numeric");
    public static string Connector_TagType_String => Helpers.GetString("Строковый", "String");

    /// <summary>
    /// Shift_DefaultDisplayName and Schedule_WindowShift hold identical wordings.
    /// Schedule_DefaultDisplayName begins with the word "new", like the other default display
    /// names.
    /// </summary>
    public static string Shift_DefaultDisplayName => Helpers.GetString("Смена", "Shift");
    public static string Schedule_DefaultDisplayName => Helpers.GetString("Новое расписание", "New schedule");

    public static string Handlers_Scaling => Helpers.GetString("Масштабирование", "Scaling");

    public static string IoHandler_EnableQualityCheck => Helpers.GetString("Проверять качество сигнала", "Check signal quality");
    public static string IoHandler_QualityBandComparison => Helpers.GetString("Параметры сравнения", "Comparison parameters");

    /// <summary>
    /// These report the outcome of create, update and delete, each as a past-tense statement.
    /// </summary>
    public static string Notification_ObjectCreated => Helpers.GetString("Объект создан", "Object created");
    public static string Notification_ObjectUpdated => Helpers.GetString("Объект обновлен", "Object updated");
    public static string Notification_ObjectDeleted => Helpers.GetString("Объект удален", "Object deleted");

    public static string ScalingHandler_DecimalDigits => Helpers.GetString("Округлять до", "Decimal digits");
    public static string ScalingHandler_EnableRounding => Helpers.GetString("Округлять значение", "Enable rounding");
    /// <summary>
    /// Both wordings state 15 as the upper bound of the rounding order. The number is plain text
    /// here, so a change to the accepted range needs this text edited by hand.
    /// </summary>
    public static string Tip_DecimalDiditsRange => Helpers.GetString("Порядок округления не больше 15", "Rounding order no greater than 15");
    public static string Validation_WrongRoundOrder => Helpers.GetString("Невалидный порядок округления", "Incorrect round order");
    public static string MetricWindow_ScheduleShift => Helpers.GetString("Смена", "Shift");
    public static string MetricWindow_ScheduleDay => Helpers.GetString("Тех. сутки", "Tech day");
    public static string MetricWindow_ScheduleMonth => Helpers.GetString("Тех. месяц", "Tech month");
    public static string MetricWindow_ScheduleYear => Helpers.GetString("Тех. год", "Tech year");

    public static string Schedule_ExportConfiguration => Helpers.GetString("Экспортировать конфигурацию", "Export configuration");

    public static string MetricSourceSelector_DialogHeader => Helpers.GetString("Выбор источника", "Source selection");
    public static string Metric => Helpers.GetString("Метрика", "Metric");
    public static string Object => Helpers.GetString("Объект", "Object");

    public static string CreatedAt => Helpers.GetString("Дата создания", "Created at");
    public static string UpdatedAt => Helpers.GetString("Дата обновления", "Updated at");

    /// <summary>
    /// One long sentence carries three rules: unique names, no overlaps, and whole-hour durations.
    /// Under the stated rule, a shift from 08:00 to 16:30 lasts 8.5 hours and does not meet it,
    /// while 08:00 to 16:00 does.
    /// </summary>
    public static string Schedule_InvalidShifts => Helpers.GetString("Смены должны иметь уникальные имена, не должны пересекаться по времени, и длительность каждой должна быть кратной часу", "Schifts must have unique names, no overlays and duration of each shift must be multiple of an hour");

    public static string Connector_MessageHeader => Helpers.GetString("Заголовок ошибки", "Message header");

    /// <summary>
    /// This carries the required-field asterisk, while MetricRecalculation_Comment below has the
    /// same noun without it.
    /// </summary>
    public static string MetricHistory_Comment => Helpers.GetString("Комментарий*", "Comment*");
    public static string MetricHistory_CommentTip => Helpers.GetString("Укажите комментарий к действию над историей", "Set comment for history modification");
    public static string MetricHistory_DeleteHistory => Helpers.GetString("Удалить историю значений метрики", "Delete metric value history");
    public static string MetricHistory_KeepAsItIs => Helpers.GetString("Сохранить историю значений метрики без изменений", "Save metric value history without changes");
    /// <summary>
    /// The MetricHistory_ options name four choices for metric history: delete, keep, recalculate
    /// everything, or recalculate a chosen period. The SplitterHistory_ entries further down repeat
    /// the set for splitters.
    /// </summary>
    public static string MetricHistory_RecalculateAll => Helpers.GetString("Запустить пересчет метрики за весь период существования", "Recalculate full metric value history");
    public static string MetricHistory_RecalculateForPeriod => Helpers.GetString("Запустить пересчет метрики за выбранный период", "Set metric recalculation for period");
    public static string MetricHistory_SelectTimePeriod => Helpers.GetString("Выбрать временной отрезок:", "Select time period:");
    public static string MetricHistory_TimePeriod => Helpers.GetString("Временной отрезок:", "Time period:");
    /// <summary>
    /// MetricHistory_DialogHeader and Metric_HistoryActionSelector share the Russian wording but
    /// differ in English.
    /// </summary>
    public static string MetricHistory_DialogHeader => Helpers.GetString("Выбор действия с историей метрики", "Select action for metric history");
    public static string MetricRecalculation_Comment => Helpers.GetString("Комментарий", "Comment");
    public static string MetricRecalculation_MetricSet => Helpers.GetString("Перечень метрик", "Metric set");
    public static string MetricRecalculation_Reason => Helpers.GetString("Причина", "Reason");
    public static string Metric_Recalculation_MetricName => Helpers.GetString("Наименование метрики", "Metric name");
    public static string MetricHistory_Management => Helpers.GetString("Управление историей метрик", "Metric history management");

    /// <summary>
    /// These name reasons for a recalculation task. RecalculationReason_VariableValueDeleted
    /// further down adds one more.
    /// </summary>
    public static string RecalculationReason_ConfigurationChanged => Helpers.GetString("Изменение конфигурации", "Configuration change");
    public static string RecalculationReason_ManualRecalculation => Helpers.GetString("Ручной пересчет", "Manual recalculation");
    public static string RecalculationReason_ScheduleChange => Helpers.GetString("Изменение расписания", "Schedule change");

    /// <summary>
    /// These are task states. RecalculationTaskStatus_CancelledByTimeout further down adds one
    /// more, and the EtlStatus_ entries are a separate set.
    /// </summary>
    public static string RecalculationTaskStatus_Completed => Helpers.GetString("Выполнена", "Completed");
    public static string RecalculationTaskStatus_Faulted => Helpers.GetString("Ошибка при выполнении", "Faulted");
    public static string RecalculationTaskStatus_Paused => Helpers.GetString("Приостановлена", "Paused");
    public static string RecalculationTaskStatus_Processing => Helpers.GetString("Выполняется", "Processing");
    public static string RecalculationTaskStatus_Stopped => Helpers.GetString("Остановлена", "Stopped");
    public static string RecalculationTaskStatus_Pending => Helpers.GetString("В ожидании", "Pending");

    public static string RecalculationTaskType_Deletion => Helpers.GetString("Удаление", "Deletion");
    public static string RecalculationTaskType_Recalculation => Helpers.GetString("Пересчет", "Recalculation");
    public static string RecalculationTaskType_NoChanges => Helpers.GetString("Без изменений", "No changes");

    /// <summary>
    /// TaskFiltering_Reason and MetricRecalculation_Reason share both wordings, as do
    /// MetricRecalculation_Status and Status. Each filter or column has its own property.
    /// </summary>
    public static string TaskFiltering_Reason => Helpers.GetString("Причина", "Reason");
    public static string TaskFiltering_TaskStatus => Helpers.GetString("Статус задачи", "Task status");
    public static string MetricRecalculation_Status => Helpers.GetString("Статус", "Status");
    public static string TaskFiltering_TaskType => Helpers.GetString("Тип задачи", "Task type");
    public static string TaskFiltering_TimePeriod => Helpers.GetString("Временной отрезок", "Time period");
    public static string Task_Started => Helpers.GetString("Начало выполнения", "Task started");
    public static string Task_ViewDetails => Helpers.GetString("Смотреть детали", "View details");
    public static string RecalculationTaskCreate_DocumentHeader => Helpers.GetString("Создание задачи на пересчет", "Create recalculation task");

    public static string Menu_CreateSplitter => Helpers.GetString("Создать Сплиттер", "Create Splitter");

    public static string CreateSplitter_DocumentHeader => Helpers.GetString("Создание Сплиттера", "Create Splitter");

    public static string Nodes_Splitters => Helpers.GetString("Сплиттеры", "Splitters");

    public static string Splitter_DefaultDisplayName => Helpers.GetString("Новый сплиттер", "New splitter");
    public static string Settings => Helpers.GetString("Настройки", "Settings");
    /// <summary>
    /// Splitter_AlgorithmDirection_Backward and Prev share the Russian wording, while the English
    /// differs (Backward against Back).
    /// </summary>
    public static string Splitter_AlgorithmDirection => Helpers.GetString("Направление алгоритма", "Algorithm direction");
    public static string Splitter_AlgorithmDirection_Forward => Helpers.GetString("Вперед", "Forward");
    public static string Splitter_AlgorithmDirection_Backward => Helpers.GetString("Назад", "Backward");
    /// <summary>
    /// The English wording contains two U+200B zero-width space characters before "from". They are
    /// invisible when drawn but count in Length and in ordinal comparisons, so this value is not
    /// equal to the same sentence typed without them.
    /// </summary>
    public static string Splitter_SourcePeriod => Helpers.GetString("Период получения значений от источника", "Period for receiving values \u200B\u200Bfrom the source");
    public static string Splitter_SourcePeriod_Interval => Helpers.GetString("Интервал", "Interval");
    public static string Splitter_SourcePeriod_Schedule => Helpers.GetString("Расписание", "Schedule");
    public static string Splitter_WindowsToCalculate => Helpers.GetString("Окна расчета", "Windows to calculate");
    public static string Divisor => Helpers.GetString("Делитель", "Divisor");
    public static string Schedule_CoincideToAstronomicalMonthBeginning => Helpers.GetString("Совпадает с датой начала календарного месяца", "Coincide with month start");
    public static string Schedule_CoincideToAstronomicalMonthEnd => Helpers.GetString("Совпадает с датой окончания предыдущего календарного месяца", "Coincide with month end");

    public static string Schedule_TechnologicalMonthStart => Helpers.GetString("Дата начала технологического месяца", "Technological month start");

    public static string MetricRecalculation_RecalculationTask => Helpers.GetString("Задача на пересчет", "Recalculation task");
    public static string Metric_HistoryActionSelector => Helpers.GetString("Выбор действия с историей метрики", "Recalculation history selector");
    public static string Recalculation_Fulfillment => Helpers.GetString("Выполнение задачи", "Fulfillment status");
    /// <summary>
    /// MetricScript_Delta and its variants are six names built from two choices: plain or
    /// extrapolated, and no threshold, an absolute threshold or a relative threshold. 2 × 3 gives
    /// the six entries.
    /// </summary>
    public static string MetricScript_Delta => Helpers.GetString("Дельта", "Delta");
    public static string MetricScript_DeltaWithAbsoluteThreshold => Helpers.GetString("Дельта с абсолютным порогом", "Delta with absolute threshold");
    public static string MetricScript_DeltaWithRelativeThreshold => Helpers.GetString("Дельта с относительным порогом", "Delta with relative threshold");
    public static string MetricScript_ExtrapolatedDelta => Helpers.GetString("Экстраполированная дельта", "Extrapolated delta");
    public static string MetricScript_ExtrapolatedDeltaWithAbsoluteThreshold => Helpers.GetString("Экстраполированная дельта с абсолютным порогом", "Extrapolated delta with absolute threshold");
    public static string MetricScript_ExtrapolatedDeltaWithRelativeThreshold => Helpers.GetString("Экстраполированная дельта с относительным порогом", "Extrapolated delta with relative threshold");
    public static string DataImport_EmptyListXls => Helpers.GetString("Файл содержит пустые листы", "Excel contains empty lists");
    public static string Settings_RequestTimeoutSeconds => Helpers.GetString("Таймаут запроса, сек", "Request timeout, sec");
    public static string Connector_LoadingTagsFromServer => Helpers.GetString("Загрузка списка тегов с сервера", "Loading tags list from server");
    /// <summary>
    /// This covers only the end of a period against the current time. Validation_DateRange below
    /// adds the start-before-end rule, and Validation_DateBoundaries states that rule alone.
    /// </summary>
    public static string Validation_InvalidDateTimeBoundaries => Helpers.GetString("Период не может быть позже текущей даты и времени", "Period can not be greater than current date and time");
    public static string Connector_PrimaryHealthCheckByReserve => Helpers.GetString("Результат проверки основного коннектора резервным", "Primary healthcheck by reserve");
    public static string RecalculationMetric_Behavior => Helpers.GetString("Действие над историей метрики", "History recalculation behavior");
    public static string RecalculationMetric_Timeout => Helpers.GetString("Автоматически завершать после", "Automathically cancel task after");
    public static string Settings_MetricRecalculationTimeout => Helpers.GetString("Время ожидания пересчета метрик", "Metric recalculation timeout");
    public static string RecalculationTaskStatus_CancelledByTimeout => Helpers.GetString("Отменена по истечению времени ожидания", "Cancelled by timeout");
    public static string DataImport_NoDataToImport => Helpers.GetString("Нет данных для импорта", "No data to import");
    /// <summary>
    /// The SplitterHistory_ options mirror the MetricHistory_ ones, but their English wordings are
    /// shorter and do not name the splitter.
    /// </summary>
    public static string SplitterHistory_DeleteHistory => Helpers.GetString("Удалить историю значений сплиттера", "Drop history");
    public static string SplitterHistory_DialogHeader => Helpers.GetString("Выбор действия с историей сплиттера", "Splitter history reprocessing");
    public static string SplitterHistory_KeepHisory => Helpers.GetString("Сохранить историю значений сплиттера без изменений", "Keep history without changes");
    public static string SplitterHistory_RecalculateAll => Helpers.GetString("Запустить пересчет сплиттера за весь период существования", "Launch calculation from the creation");
    public static string SplitterHistory_RecalculateForPeriod => Helpers.GetString("Запустить пересчет сплиттера за выбранный период", "Launch calculation for the period");
    public static string Recalculation_Items => Helpers.GetString("Наименование объекта", "Object name");
    public static string Validation_DateRange => Helpers.GetString("Дата начала должна быть меньше даты окончания, и окончание не должно превосходить текущую дату и время", "From date must be less than to date and range must not be greater than current time");
    public static string Recalculation_ObjectsSet => Helpers.GetString("Перечень объектов пересчета", "Objects to recalulate");

    /// <summary>
    /// The backup entries cover two flows, creating a copy and applying one, each with in-progress,
    /// success and failure texts. RertyCreateBackupCopy and RetryApplyBackup are the retry
    /// questions for each flow.
    /// </summary>
    public static string ApplyingBackupFileCorrupted => Helpers.GetString("Не удалось получить конфигурацию из файла", "Backup file was corrupted");
    public static string ApplyingBackupSuccess => Helpers.GetString("Применение резервной копии конфигурации успешно завершено", "Backup confuration has been applied");
    public static string ApplyBackupCopy => Helpers.GetString("Применение копии конфигурации из файла. Выберите файл", "Apply backup copy. Chose file");
    public static string ApplyingBackupCopy => Helpers.GetString("Применение копии конфигурации", "Applying backup copy");
    public static string ApplyingBackupFailed => Helpers.GetString("Применение резервной копии конфигурации завершено с ошибкой", "Applying backup confuration has been failed");
    public static string BackupCopyCreated => Helpers.GetString("Создание резервной копии успешно завершено", "Backup copy was successfully created");
    public static string BackupCopyCreating => Helpers.GetString("Создание резервной копии конфигурации", "Backup copy creating");
    public static string BackupCopyFailed => Helpers.GetString("Создание резервной копии завершено с ошибкой", "Backup copy creating has been failed");
    public static string BackupСopy => Helpers.GetString("Резервная копия", "Backup copy");
    /// <summary>
    /// NewBackupCopy, NewCopyConfiguration and Menu_Backup_Create share the Russian wording, while
    /// their English wordings differ.
    /// </summary>
    public static string NewBackupCopy => Helpers.GetString("Создание копии конфигурации", "New backup copy");
    public static string NewCopyConfiguration => Helpers.GetString("Создание копии конфигурации", "New copy configuration");
    public static string RertyCreateBackupCopy => Helpers.GetString("Попробовать снова создать резервную копию конфигурации?", "Rerty to create backup copy?");
    public static string RetryApplyBackup => Helpers.GetString("Попробовать снова?", "Retry?");

    public static string Menu_Backup => Helpers.GetString("Резервная копия", "System backup copy");
    public static string Menu_Backup_Apply => Helpers.GetString("Применение копии конфигурации", "Apply backup copy");
    public static string Menu_Backup_Create => Helpers.GetString("Создание копии конфигурации", "Create backup copy");
    public static string Backup_ErrorsList => Helpers.GetString("Список ошибок", "Errors list");
    public static string MetricRecalculation_Stop => Helpers.GetString("Остановить", "Stop");
    public static string Validation_DateBoundaries => Helpers.GetString("Дата начала должна быть меньше даты окончания", "Start date must be less than end date");
    public static string Metric_WindowCalculationPeriod => Helpers.GetString("Период вычисления", "Calculation period");

    /// <summary>
    /// CreateMnemoscheme_DocumentHeader and Mnemoscheme_DefaultDisplayName share the Russian
    /// wording but differ in English. The names also vary in letter case (Mnemoscheme_,
    /// MnemoScheme_, Nodes_MnemoSchemeKind), and C# member names are case sensitive.
    /// </summary>
    public static string CreateMnemoscheme_DocumentHeader => Helpers.GetString("Новая мнемосхема", "Create Mnemoscheme");

    public static string Menu_CreateMnemoscheme => Helpers.GetString("Создать Мнемосхему", "Create Mnemoscheme");

    public static string Mnemoscheme_DefaultDisplayName => Helpers.GetString("Новая мнемосхема", "New Mnemoscheme");
    public static string MnemoScheme_Settings => Helpers.GetString("Настройки", "Settings");
    public static string MnemoScheme_Description => Helpers.GetString("Описание мнемосхемы", "Mnemoscheme description");
    public static string MnemoScheme_InvalidDescription => Helpers.GetString("Некорректное описание в формате json", "Invalid json description");
    public static string Nodes_MnemoSchemeKind => Helpers.GetString("Мнемосхемы", "Mnemoschemes");
    public static string MetricWindow_Quarter => Helpers.GetString("Квартал", "Quarter");
    public static string RecalculationReason_VariableValueDeleted => Helpers.GetString("Удаление значения", "Value deleted");
    public static string Task_Updated => Helpers.GetString("Последнее обновление", "Last update");
    /// <summary>
    /// The object and metric plural sets follow the same 1/2/5 layout as Plural_Variable. In
    /// Russian, 3 objects takes the 2 form (объекта) and 7 takes the 5 form (объектов).
    /// </summary>
    public static string Plural_Object1 => Helpers.GetString("объект", "object");
    public static string Plural_Object2 => Helpers.GetString("объекта", "objects");
    public static string Plural_Object5 => Helpers.GetString("объектов", "objects");
    public static string Plural_Metric1 => Helpers.GetString("метрика", "metric");
    public static string Plural_Metric2 => Helpers.GetString("метрики", "metrics");
    public static string Plural_Metric5 => Helpers.GetString("метрик", "metrics");
    /// <summary>
    /// These label counters and timings. The entries whose names end in Ms carry the millisecond
    /// unit in both wordings, while the count entries carry no unit.
    /// </summary>
    public static string Connector_Embedded_TotalTagsReceived => Helpers.GetString("Количество полученных тегов", "Total Tags Received");
    public static string Connector_Embedded_TotalArchiveBatchesReceived => Helpers.GetString("Количество полученных архивных пакетов", "Total Archive Batches Received");
    public static string Connector_Embedded_TotalArchiveTagsReceived => Helpers.GetString("Количество полученных архивных тегов", "Total Archive Tags Received");
    public static string Connector_Embedded_TotalBatchesReceived => Helpers.GetString("Количество полученных пакетов", "Total Batches Received");
    public static string Connector_Embedded_TagsCount => Helpers.GetString("Количество значений в пакете", "Values in batch");
    public static string Connector_Embedded_SourceReadTimeMs => Helpers.GetString("Опрос источника, мс", "Source Read Time Ms");
    public static string Connector_Embedded_PreviousNetworkWriteTimeMs => Helpers.GetString("Отправка в сеть, мс", "Previous Network Write Time Ms");
    public static string Connector_Embedded_PreviousDiskWriteTimeMs => Helpers.GetString("Запись на диск, мс", "Previous Disk Write Time Ms");
    public static string Connector_Embedded_PreviousDiskReadTimeMs => Helpers.GetString("Чтение с диска, мс", "Previous Disk Read Time Ms");
    /// <summary>
    /// Etl_Embedded_ExtractorSecondsLeft and Etl_Embedded_StreamerSecondsLag below have full
    /// explanatory Russian sentences but short English labels, so the two languages differ greatly
    /// in length for the same field.
    /// </summary>
    public static string Etl_Embedded_Error => Helpers.GetString("Последняя ошибка", "Error");
    public static string Etl_Embedded_ExtractorSecondsLeft => Helpers.GetString("Разница между метками времени конечного и последнего записанного значения (в секундах)", "Extractor Seconds Left");
    public static string Etl_Embedded_LoadedCount => Helpers.GetString("Количество записанных значений", "Loaded Count");
    public static string Etl_Embedded_StreamerSecondsLag => Helpers.GetString("Разница между текущим временем и меткой времени последнего записанного значения (в секундах)", "Streamer Seconds Lag");
    public static string Scope_Embedded_ActiveAlarmsCount => Helpers.GetString("Количество активных тревог", "Active Alarms Count");
    public static string Scope_Embedded_TicketedAlarmsCount => Helpers.GetString("Количество квитированных тревог", "Ticketed Alarms Count");
    public static string Loading => Helpers.GetString("Загрузка", "Loading");
    public static string Tooltip_More => Helpers.GetString("Подробнее", "More");
    public static string Handlers_Script => Helpers.GetString("Скрипт", "Script");
    /// <summary>
    /// Techno_CreatedBy and Techno_UpdatedBy name the user, CreatedAt and UpdatedAt name the date,
    /// and Object_Created and Object_Updated are the short state words.
    /// </summary>
    public static string Techno_CreatedBy => Helpers.GetString("Создан пользователем", "Created by");
    public static string Techno_UpdatedBy => Helpers.GetString("Обновлен пользователем", "Updated by");
    public static string Object_Created => Helpers.GetString("Создан", "Created");
    public static string Object_Updated => Helpers.GetString("Обновлен", "Updated");
    public static string Validation_VariableName => Helpers.GetString("Имя переменной должно быть уникально, нельзя устанавливать имя удаленной переменной до сохранения изменений", "Variable name must be unique and set the name of deleted variable before saving is prohibited");
    /// <summary>
    /// This ends with a colon, so the error text is expected to follow it.
    /// MetricValidation_ScriptError is the metric counterpart with the same shape.
    /// </summary>
    public static string ScriptHandler_Error => Helpers.GetString("Код не прошел валидацию, ошибка:", "Script was not compilled, error:");
    public static string ScriptHandler_PopUpHeader => Helpers.GetString("Результат валидации", "Validation result");
    public static string ScriptHandler_ScriptIsValid => Helpers.GetString("Валидация прошла успешно", "Srcipt is valid");
    public static string ScriptHandler_Validate => Helpers.GetString("Проверить валидность", "Validate script");
    public static string Recalculation_Order => Helpers.GetString("Порядок", "Order");
    /// <summary>
    /// The English wording ends with a colon and a trailing space, while the Russian ends with the
    /// colon alone. Text appended after it therefore gets a separating space only in English.
    /// </summary>
    public static string MetricValidation_HasCircularDependencies => Helpers.GetString("Метрика имеет кольцевую зависимость, источники:", "There are circular dependecies in sources: ");
    public static string MetricValidation_ResultWindow => Helpers.GetString("Результат валидации метрики", "Metric validation result");
    public static string MetricValidation_ScriptError => Helpers.GetString("Скрипт не был скомпилирован, ошибка:", "Script was not compile, error:");
    public static string MetricValidation_Success => Helpers.GetString("Валидация метрики прошла успешно", "Metric validation passed successfully");
    public static string MetricValidation_Validate => Helpers.GetString("Проверить корректность метрики", "Check if metric is valid");
    public static string Metric_HasDependenciesProceed => Helpers.GetString("Все метрики и сплиттеры, перечисленные на вкладке 'Зависимые объекты', будут отключены при обновлении. Продолжить?", "All metrics and splitters listed on the 'Dependent objects' tab will be disabled during update process. Сontinue?");
    public static string Metric_Warning => Helpers.GetString("Предупреждение", "Warning");
    public static string VariableDelete_Error => Helpers.GetString("Переменная не может быть удалена", "Variable can not be deleted");
    public static string VariableDelete_ErrorMesage => Helpers.GetString("Существуют производные метрики, зависящие от данной переменной-источника. Для удаления необходимо отключить расчет производных метрик", "There are metrics referencing to this variable, disable them before deleting");
    public static string CheckMetric_ToolTip => Helpers.GetString("Проверить валидность метрики", "Check if metric is valid");
    public static string Compile_ToolTip => Helpers.GetString("Компилировать скрипт", "Compile script");
    public static string Errors_AuthorizationServerUnavailable => Helpers.GetString("Сервер авторизации не доступен", "Authorization server is unavailable");
    /// <summary>
    /// This template has one slot for the object's name. For example, string.Format with "Pump"
    /// gives "Deleting will result in the disabling of all derived computed objects that depend on
    /// Pump. Continue?".
    /// </summary>
    public static string Delete_DisableDependenciesConfirmationTemplate => Helpers.GetString("Удаление приведет к отключению всех производных вычисляемых объектов, зависящих от {0}. Продолжить?", "Deleting will result in the disabling of all derived computed objects that depend on {0}. Continue?");
    public static string Confirmation => Helpers.GetString("Подтверждение", "Confirmation");
    public static string Confirmation_UpdateObjectVariables => Helpers.GetString("Удаление переменных или отключение их записи в хранилище данных приведет к отключению всех производных вычисляемых объектов. Хотите продолжить?", "Deleting variables or disabling their storage will result in the disabling of all derived computed objects. Do you want to continue?");
    public static string Connector_BrowsingWasNotPerformed => Helpers.GetString("Обнаружение тегов не выполнялось", "Tags browsing was not performed");
    public static string ExportJson => Helpers.GetString("Экспортировать в json", "Export to json");
    /// <summary>
    /// This template has one slot for a start time. Without a format provider, string.Format
    /// renders a DateTime argument with the current culture's default pattern, so the time format
    /// follows that culture rather than the language of the wording.
    /// </summary>
    public static string Connector_BrowsingInProgress_Template => Helpers.GetString("Обновление списка тегов выполняется с {0}", "Browsing is in progress since {0}");
    public static string Connector_SimuatorTagsCount => Helpers.GetString("Количество тэгов", "Tags count");
    public static string Schedule_DefaultScheduleAlreadyExists => Helpers.GetString("Расписание по умолчанию уже существует. Изменить расписание по умолчанию на новое?", "A default schedule already exists. Change the default schedule to a new one?");
    /// <summary>
    /// These extend the calendar and technological window names with a week. Schedule_WindowWeek
    /// below is the full form of the technological one.
    /// </summary>
    public static string MetricWindow_Week => Helpers.GetString("Неделя", "Week");
    public static string MetricWindow_ScheduleWeek => Helpers.GetString("Тех. неделя", "Tech week");
    public static string Schedule_WindowWeek => Helpers.GetString("Технологическая неделя", "Technological week");
    public static string Connector_Password => Helpers.GetString("Пароль", "Password");
    public static string Connector_UserName => Helpers.GetString("Имя пользователя", "Username");
    /// <summary>
    /// There are three attribute-deletion texts: a title, a question about inherited objects, and a
    /// warning that ends with Proceed?. The last two are yes/no prompts.
    /// </summary>
    public static string Template_AttributeDeleting => Helpers.GetString("Удаление атрибута", "Attribute deleting");
    public static string Template_DeleteAttributeForAll => Helpers.GetString("Удалить атрибут для всех наследованных объектов?", "Delete attribute for all inherited objects?");
    public static string Attribute_Deleteing => Helpers.GetString("Атрибут будет удален из всех объектов и переменных, которым он был назначен. Продолжить?", "Attribute will be deleted from all the objects and variables where it has been assigned. Proceed?");
    public static string AuthenticationMethod_Anonymous => Helpers.GetString("Анонимный", "Anonymous");
    public static string AuthenticationMethod_Password => Helpers.GetString("Пароль", "Password");
    public static string AuthenticationMethod => Helpers.GetString("Метод аутентификации", "Authentication method");
    public static string CalculationGraph => Helpers.GetString("Граф вычислений", "Calculation graph");
    public static string Connector_OpcMachineAddress => Helpers.GetString("Адрес Opc сервера ", "Opc server address");
    public static string Connector_DAHTTP_TimeoutConnection => Helpers.GetString("Таймаут запроса", "Request timeout");
    /// <summary>
    /// DeleteAll is the action label, and DeleteAllVariablesConfirmation is the matching yes/no
    /// question.
    /// </summary>
    public static string DeleteAll => Helpers.GetString("Удалить все", "Delete all");
    public static string DeleteAllVariablesConfirmation => Helpers.GetString("Удалить все переменные?", "Delete all variables?");
    public static string VariablesEditor_ImportError_DuplicatesComfirmation => Helpers.GetString("Объект уже содержит переменные с именем, указанным в файле. Импортировать только новые переменные?", "The object already contains variables with the name specified in the file. Import only new variables?");
    public static string Connector_UseConnectorTimestamp => Helpers.GetString("Использовать метку времени коннектора", "Use connector timestamp");
    public static string Connector_HostAlternativeAddress => Helpers.GetString("Альтернативный адрес сервера", "Alternal host address");
    /// <summary>
    /// WindowStartUtc and WindowStartFactory label the same window start, one marked UTC and one
    /// marked with the site's own time. WindowStart above carries no time-zone note.
    /// </summary>
    public static string WindowStartUtc => Helpers.GetString("Начало окна (UTC)", "Window start (UTC)");
    public static string WindowStartFactory => Helpers.GetString("Начало окна на объекте", "Window start (Factory)");

  }
}
