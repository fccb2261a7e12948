/*
 * Pairs a message text with a status string as one plain object.
 */
using System.ComponentModel.DataAnnotations;

namespace DoMain.Models
{
    public class Caiji_Message
    {

        public string Message { get; set; }
        public string Status { get; set; }
    }
}
