/*
 * Declares enumerations and event-handler delegate types shared across the SOLNOVO namespace.
 * Members without explicit values are numbered from 0 in declaration order, so inserting or
 * reordering members changes the integer behind every later member.
 */
namespace SOLNOVO
{
    public enum ActionType
    {
        Cut,
        Copy,
        Paste,
        AddRow,
        DeleteRow,
        AddBack,
        Rewerse,
        Map,
        Trasa
    }

    public enum EventAction
    {
        Nothing,
        CheckSubgroupChanges,
        SetChangedState,
        SelectGroup
    }

    /// <summary>
    /// Each delegate follows the .NET event shape: the sender plus a typed argument object.
    /// </summary>
    public delegate void BoolValueChangedEventHandler(object sender, BoolValueChangedEventArgs e);

    public delegate void FormatCellEventHandler(object sender, DataGridFormatCellEventArgs e);

    public delegate void InputBoxValidatingHandler(object sender, InputBoxValidatingArgs e);

    public enum Zobrazit
    {
        Nezobrazovat,
        NaStred,
        MaxPriblizeni
    }

    /// <summary>
    /// KJ is 1 here but 0 in ReportType, so a cast between the two types maps KJ to different
    /// members.
    /// </summary>
    public enum VolbaMapy
    {
        Main,
        KJ,
        CP
    }

    public enum ReportPanel
    {
        No,
        Yes,
        Multi
    }

    public enum IconType
    {
        None,
        NoChange,
        Problem,
        Ok
    }

    public enum ReportType
    {
        KJ,
        CP
    }

    public enum EditType
    {
        Editable,
        ReadOnly,
        AnotherCompany
    }

    /// <summary>
    /// Separate from ActionType even though names overlap; both give Map the value 7, yet
    /// converting between them needs an explicit cast.
    /// </summary>
    public enum CPActionType
    {
        Cut,
        Copy,
        Paste,
        Add,
        Delete,
        Edit,
        Sum,
        Map
    }

    public enum ImportType
    {
        CCS,
        Shell,
        Benzina
    }

    /// <summary>
    /// Values run from ZoomIn at 0 to NastavitViditelnostHranicPodmap at 22.
    /// </summary>
    public enum NavigationType
    {
        ZoomIn,
        ZoomOut,
        MapSetZoom,
        Minimapka,
        VolbaMapy,
        MestaUlice,
        VypocetTrasy,
        ResetTrasy,
        Itinerar,
        HTMLItinerar,
        VypocetTrasyDoJizd,
        ImportExterniSoubor,
        UzivatelskeObjekty,
        NovaVlastniKategorie,
        NacistVlastniKategorie,
        NovyVlastniObjekt,
        SmazatVlastniKategorii,
        SmazatVlastniObjekt,
        ZobrazitVlastniObjekt,
        ZobrazitVlastniKategorii,
        SkrytVlastniKategorii,
        PridatObjektDoRoutePlanu,
        NastavitViditelnostHranicPodmap
    }

    /// <summary>
    /// End comes first, so it is 0 and the default value of a WizardStep field.
    /// </summary>
    public enum WizardStep
    {
        End,
        Step1,
        Step2
    }

    public enum MessageType
    {
        Message,
        CPMap,
        RefillTrasy
    }


    public enum RouteChangedType
    {
        TrasaInfo,
        Prikaz
    }
}
