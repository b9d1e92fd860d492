/*
 * Builds a greeting from the current security identity's name, text from an injected component and
 * the time of the call.
 */
using System;

using PrivoTia;
using HelloPrivoTia.Interface;
  namespace HelloPrivoTia.BLL  {
	public class HelloService : BizService, IHelloService
  {
    private IHelloComponent _Component;

    public HelloService(IHelloComponent component)
    {
      _Component = component;
    }

    public string SayHello()
    {
      // The stamp uses local time, taken when the string is built.
      return String.Format("Hi, <b>{0}</b>: {1} ;; Invoke completed at {2}.",
        PrivoTia.Security.SecurityContext.Current.Identity.Name,
        _Component.SayHelloInComponent(),
        DateTime.Now);
    }
   
  }

  public interface IHelloComponent
  {
		string SayHelloInComponent();
  }
  
}
