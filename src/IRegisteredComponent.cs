/*
 * Contract reporting a registered component's base class as a System.Type.
 */
using System;

//
//  依type做序列化
//  這個Interface規定要有特性

public interface IRegisteredComponent
{
    Type GetRegisteredComponentBaseClassType();
}
