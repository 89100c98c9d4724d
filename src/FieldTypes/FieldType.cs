/*
 * Field data types; fieldTypeUnknown is 0, the default.
 */
namespace FieldTypes
{
    internal enum FieldType
    {
        fieldTypeDate = 4,
        fieldTypeDateTime = 6,
        fieldTypeInteger = 2,
        fieldTypeList = 3,
        fieldTypeText = 1,
        fieldTypeTime = 5,
        fieldTypeUnknown = 0
    }
}
