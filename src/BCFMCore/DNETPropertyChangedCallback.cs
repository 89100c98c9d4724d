/*
 * Adapts the base property-change callback by passing each model property change straight to a
 * stored delegate.
 */
namespace BCFMCore
{
    public partial class DNETPropertyChangedCallback : PropertyChangedCallback
    {
        private readonly PropertyUpdated _callback;

        public override void OnModelPropertyChanged(PropertyChangedArgs eventArgs)
        {
            _callback(eventArgs);
        }
    }
}
