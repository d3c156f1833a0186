namespace Belsavel.Rewards.FlyingObject
{
    /// <summary>
    /// The factory that makes the configs of flying rewards, as the app sets it.
    /// </summary>
    public static class FlyingObjectConfigFactoryManager
    {
        private static IFlyingObjectConfigFactory _factory;

        public static IFlyingObjectConfigFactory GetFactory()
        {
            return _factory;
        }

        public static void SetFactory(IFlyingObjectConfigFactory factory)
        {
            _factory = factory;
        }
    }

    /// <summary>
    /// The factory that finds where each kind of flying reward lands, as the app sets it.
    /// </summary>
    public static class FlyingObjectTargetFactoryManager
    {
        private static IFlyingObjectTargetFactory _factory;

        public static IFlyingObjectTargetFactory GetFactory()
        {
            return _factory;
        }

        public static void SetFactory(IFlyingObjectTargetFactory factory)
        {
            _factory = factory;
        }
    }
}
