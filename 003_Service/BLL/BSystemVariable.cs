using Model;

namespace BLL
{
    /// <summary>
    /// 系统变量：the company-wide settings (SMS account, field aliases), one fixed row each.
    /// </summary>
    public class BSystemVariable : BBase
    {
        /// <summary>
        /// 根据id取系统变量 (EntitySystemVariable.EnumSystemVariableID)
        /// </summary>
        public EntitySystemVariable GetBySystemVariableID(int intSystemVariableID)
        {
            return m_DataMapper.QueryByPK<EntitySystemVariable>(intSystemVariableID);
        }

        /// <summary>
        /// 修改系统变量
        /// </summary>
        public void UpdateSystemVariable(EntitySystemVariable objEntitySystemVariable)
        {
            m_DataMapper.Update(objEntitySystemVariable);
        }
    }
}
