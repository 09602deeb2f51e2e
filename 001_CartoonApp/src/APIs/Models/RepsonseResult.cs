/*
 * Generic envelope that ServiceResponse fills with the parsed body, the error text and a success
 * flag.
 */
using System;

namespace CartoonApp.APIs.Models
{
    public class RepsonseResult<T>
    {
        public T Response { get; set; }
        public String Message { get; set; }
        public Boolean Status { get; set; }
    }
}
