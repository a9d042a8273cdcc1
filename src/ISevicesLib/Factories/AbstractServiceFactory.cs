/*
 * Hands out the one MySqlServiceFactory, created when the class is first used. Callers get
 * parameter, module and business services from it. Each Create call returns a new service object,
 * and each service opens its own connection per call.
 */
namespace ISevicesLib.Factories
{
    public abstract class AbstractServiceFactory
    {
        /// <summary>
        /// Static and readonly, so every caller shares this single factory.
        /// </summary>
        private static readonly AbstractServiceFactory factory = new MySqlServiceFactory();

        public static AbstractServiceFactory getServiceFactory()
        {
            return factory;
        }

        public abstract IParamServices CreateParamServices();

        public abstract IModuleComponentServices CreateModuleComponentServices();

        public abstract IBusinessServices CreateBusinessServices();
    }

    /// <summary>
    /// The services over MySql.Data, connecting with DB_INFO.
    /// </summary>
    internal class MySqlServiceFactory : AbstractServiceFactory
    {
        public override IParamServices CreateParamServices()
        {
            return new ParamServices();
        }

        public override IModuleComponentServices CreateModuleComponentServices()
        {
            return new ModuleComponentServices();
        }

        public override IBusinessServices CreateBusinessServices()
        {
            return new BusinessServices();
        }
    }
}
