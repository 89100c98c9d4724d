/*
 * Issue field identifiers; fieldIdUnknown is 0 and the default, and the others run 1 to 16,
 * fieldIdApprovers being hex 0x10.
 */
namespace FieldIds
{
    internal enum FieldId
    {
        fieldIdApprovers = 0x10,
        fieldIdArea = 6,
        fieldIdCustomSelect1 = 11,
        fieldIdCustomSelect2 = 12,
        fieldIdCustomText1 = 13,
        fieldIdCustomText2 = 14,
        fieldIdDeadline = 9,
        fieldIdDescription = 10,
        fieldIdLabels = 15,
        fieldIdMilestone = 5,
        fieldIdOwner = 1,
        fieldIdPriority = 7,
        fieldIdStatus = 3,
        fieldIdTitle = 2,
        fieldIdType = 4,
        fieldIdUnknown = 0,
        fieldIdVisibility = 8
    }
}
