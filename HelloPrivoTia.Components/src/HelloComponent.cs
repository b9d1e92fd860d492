/*
 * Implements IHelloComponent by returning one fixed greeting string.
 */
using System.Linq;
using HelloPrivoTia.BLL;
namespace HelloPrivoTia.Components
{
    public class HelloComponent:IHelloComponent
    {
        /// <summary>
        /// Has no state or inputs, so every call returns identical text.
        /// </summary>
        public string SayHelloInComponent()
        {
            return "Hi, this is a message from HelloComponent.";
        }
    }
}
