namespace QuabeRa.Core.Enums
{
    /// <summary>
    /// The add-on modules a software can enable
    /// </summary>
    public enum SoftwareComponent
    {
        AuditTrailModule,
        AutomationModule,
        ReportsModule,
        ReportsModuleV2,
        KPIModule,
        StateMachineModule,
        SnapModule,
        AnalysisModule,
        DashboardModule
    }
}
