/*
 * Declares a WCF contract that reads one system variable by ID and updates it from an entity.
 */
using System.ServiceModel;
using Entity = Model;

namespace Service
{
    [ServiceContract]
    public interface ISystemVariable
    {
        [OperationContract]
        Entity.EntitySystemVariable SystemVariable_GetBySystemVariableID(int intSystemVariableID);

        [OperationContract]
        void SystemVariable_Update(Entity.EntitySystemVariable objEntitySystemVariable);
    }
}
