/*
 * System lookup for a manager. The typed getter is limited to class systems, presence can be
 * checked by Type or generically, and several types can be checked at once.
 */
using System;

namespace Belsavel.OrderEntityComponentSystem
{
    public interface IS8SystemManager {
        T GetSystem<T>() where T : class, IS8System;
        bool HasSystem(Type t);
        bool HasSystem<T>() where T : IS8System;
        bool CheckIfSystemsExist(params Type[] types);
    }
}
