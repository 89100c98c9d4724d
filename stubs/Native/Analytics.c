/* Stands in for BIMcollab.Analytics.dll, the usage-tracking service: tracking is off (IsEnabled gives 0),
   setup and events are accepted and dropped; the category/event name getters give a fresh malloc'ed
   copy of the name (the runtime frees it). */
#include "swig.h"
REG(Analytics)
REG(AnalyticsData)
EXPORT void CSharp_CreateConfig(int mode, const uint16_t *path) {}
EXPORT void CSharp_SetProductData(const uint16_t *a, const uint16_t *b, const uint16_t *c, const uint16_t *d) {}
EXPORT void CSharp_SetProductEdition(const uint16_t *edition) {}
EXPORT void CSharp_Start(void) {}
EXPORT void CSharp_Stop(void) {}
EXPORT void CSharp_OptOut(void) {}
EXPORT int CSharp_IsEnabled(void) { return 0; }
EXPORT void CSharp_TrackEvent(const char *category, const char *event) {}
#define C(n) EXPORT char *CSharp_AnalyticsCategories_##n##_get(void) { return strdup(#n); }
#define E(n) EXPORT char *CSharp_AnalyticsEvents_##n##_get(void) { return strdup(#n); }
C(MyView) C(File) C(BIMcollab) C(Model) C(Properties) C(SmartViews) C(ClashRules) C(ShowHide)
C(AnnotationProperties) C(ChangeColor) C(Sectioning) C(Navigation) C(ThreeDWindow) C(Annotations) C(ClashView) C(ClashGroup)
C(Search) C(SpaceMouse) C(Feedback) C(IssueManagement) C(Extra) C(Help) C(Miscellaneous) C(System)
C(CDE) C(Uncategorized) C(Offline) C(IssueComments) C(IssueDetails) C(Settings) C(IssueFilter) C(IssueView)
C(RevitSpecific) C(NavisWorksSpecific) C(TeklaSpecific) C(Nightshift) C(IDS) C(Conflicts)
E(Add) E(Set) E(Remove) E(Clear) E(Show) E(Filter) E(ShowWithRestDimmed) E(HideAll)
E(Perspective) E(Orthographic) E(ZoomToFit) E(DeleteSectionPlanes) E(ShowHideSectionPlanes) E(SuspendSectionPlanes) E(Open) E(Save)
E(SaveAs) E(AddOnly) E(RemoveFromProject) E(Close) E(Connect) E(Synchronize) E(SynchronizeBCFM) E(SynchronizeSV)
E(SynchronizeCR) E(SynchronizeIP) E(DiscardAndreload) E(DiscardAndReloadSV) E(DiscardAndReloadCR) E(DiscardAndReloadIP) E(Load) E(Unload)
E(Reload) E(Update) E(AddPrefix) E(MoveAndRotate) E(LoadPercentageE57) E(ShowSimilar) E(FilterSimilar) E(HideSimilar)
E(ShowSimilarType) E(HideSimilarType) E(CopyValue) E(CopyTable) E(ExportToCSV) E(Floorplan) E(ShadedWithLines) E(ShadedWithoutLines)
E(Spaces) E(Wireframes) E(AutomaticFloorplan) E(FootprintOnFloorplans) E(GridOnFloorplans) E(SpaceInfoOnFloorplans) E(ShowModelOrigin) E(RemoveColor)
E(RemoveAllColors) E(Exists) E(Missing) E(NPS) E(Smile) E(Unknown) E(CaseSensitive) E(PropertySets)
E(Visible) E(Summary) E(RunCR) E(RemoveCR) E(EnableCRS) E(DisableCRS) E(EnableCR) E(DisableCR)
E(CreateCR) E(EditCR) E(DuplicateCR) E(ReportCR) E(IgnoreCR) E(MarkAsNewCR) E(DuplicateCRS) E(CreateCRS)
E(EditCRS) E(RemoveCRS) E(ExportCRS) E(ImportCRS) E(DuplicateSV) E(DuplicateSVS) E(CreateSVS) E(EditSVS)
E(CreateSV) E(EditSV) E(RemoveSVS) E(ExportSVS) E(ImportSVS) E(RemoveSV) E(RunSV) E(ShowForMyView)
E(ShowAll) E(ShowHideSpaces) E(ShowHideCeilings) E(ShowHideOpenings) E(ShowHideAllMEP) E(RestoreView) E(SetTransparentOpaque) E(ShowHideSelected)
E(EnableOpenings) E(DisableOpenings) E(EnableSpaces) E(DisableSpaces) E(CreateSectionBox) E(ZoomToArea) E(ZoomToSelection) E(ZoomToOrigin)
E(OrbitMode) E(FlyMode) E(ViewFront) E(ViewBack) E(ViewTop) E(ViewBottom) E(ViewLeft) E(ViewRight)
E(DeleteAnnotations) E(DuplicateAnnotation) E(DeleteAnnotation) E(Dimensions) E(DeleteDimension) E(DeleteDimensions) E(RotateAnnotation) E(FlipAnnotation)
E(LookToPerpendicular) E(CreatePlane) E(FlipSectionPlanes) E(Line) E(Arrow) E(Ellipse) E(Cloud) E(Rectangle)
E(Text) E(PropertyStamp) E(Arrowhead) E(ArchitecturalTick) E(Solid) E(Dashed) E(End) E(Start)
E(Both) E(Hairline) E(Thin) E(Average) E(Thick) E(Bold) E(Fat) E(Regular)
E(Selected) E(Schematic) E(SectionBox) E(NoSectionBox) E(FloorPlans) E(NoFloorPlans) E(SetClashGrouping) E(PropertyStampSettings)
E(OpenBCF) E(SaveBCF) E(NewOfflineProject) E(CreateIssue) E(EditIssue) E(AddComment) E(EditComment) E(RemoveComment)
E(ResolveIssue) E(ResolveAndCloseIssue) E(CloseIssue) E(ReactivateIssue) E(ReopenIssue) E(ApproveIssue) E(RejectIssue) E(RemoveIssue)
E(SetFavorite) E(BatchGenerateIssues) E(ZoomToIssue) E(ShowAboutDialog) E(ShowSettingsDialog) E(ShowHelp) E(ShowColophon) E(GetPro)
E(UpdateCheck) E(UpdateNow) E(UpdateRemind) E(UpdateSkip) E(UpdateErrorMessage) E(SmileClashDetection) E(SmileIssueManagement) E(SmileSmartViews)
E(SmileSectioningTool) E(SmileDimensioningTool) E(SmilePerformance) E(DropboxExists) E(ViewInBIMcollab) E(ReloadIssue) E(PublishNow) E(PutOnHold)
E(AllowToPublish) E(DiscardAndReloadBCFM) E(ShowViewPointInfoDialog) E(ShowZoomSnapshotDialog) E(QuickZoomEnabled) E(QuickZoomDisabled) E(UseOverrideColorsEnabled) E(UseOverrideColorsDisabled)
E(ShowIssueFilterDialog) E(FilterFavoriteEnabled) E(FilterFavoriteDisabled) E(ResetFilter) E(SaveFilter) E(SavedFilterSelected) E(ListView) E(SmallTile)
E(MediumTile) E(LargeTile) E(ImportIssues) E(KeepProjectionModeEnabled) E(KeepProjectionModeDisabled) E(StayInOrthoEnabled) E(StayInOrthoDisabled) E(BIMcollabLogo)
E(Info) E(Help) E(FreeAccount) E(Search) E(Report) E(UpdateSmartIssues) E(AutoSyncOn) E(AutoSyncOff)
E(PaletteOpened) E(PaletteFilteredTextSearch) E(PaletteFilteredModelSelection) E(SharedCoordinatesOption) E(FilterDialogApproval) E(FilterDialogOperators) E(ProjectBasePoint) E(SurveyBasePoint)
E(SetViewpointAsDefault) E(SmartZoomEnabled) E(SmartZoomDisabled) E(CustomHeaderColumnUsed) E(QuickCommentSent) E(IssueDetailsTabHeader) E(AutomaticSwitchToIssueDetailsTab) E(CommentsTabHeader)
E(NotifyIsUsed) E(SmartZoomSelected) E(FullZoomSelected) E(QuickZoomSelected) E(QuickResolveIssue) E(QuickResolveAndCloseIssue) E(QuickCloseIssue) E(QuickReactivateIssue)
E(QuickReopenIssue) E(QuickAssignTo)
