/*
 * Component lookup for an entity. The typed getter is limited to class components, presence can be
 * checked by Type or generically, and several types can be checked at once.
 */
using System;

namespace Belsavel.OrderEntityComponentSystem
{
    public interface IS8Entity {
        T GetComponent<T>() where T : class, IS8Component;
        bool HasComponent(Type t);
        bool HasComponent<T>() where T : IS8Component;
        bool CheckIfComponentsExist(params Type[] types);
    }
}
