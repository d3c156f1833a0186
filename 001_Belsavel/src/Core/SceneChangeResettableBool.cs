namespace Belsavel.Core
{
    /// <summary>
    /// A bool that goes back to its initial value whenever a new scene loads, so a switch set for
    /// the objects of the old scene does not outlive them.
    /// </summary>
    public class SceneChangeResettableBool : ISceneChangeResettable
    {
        private readonly bool _initialValue;

        public SceneChangeResettableBool(bool initialValue)
        {
            _initialValue = initialValue;
            Value = initialValue;
            SceneChangeResettableManager.Register(this);
        }

        public bool Value { get; set; }

        public void ResetOnSceneChange()
        {
            Value = _initialValue;
        }
    }
}
