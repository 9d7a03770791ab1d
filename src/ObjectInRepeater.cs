/*
 * Links one object to one repeater and stores the object's unique id string and a flag for send
 * problems.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace IxroLor.Data;

public class ObjectInRepeater
{
    public int RepeaterId { get; set; }

    public int ObjectId { get; set; }

    [Required]
    public string ObjectUniqueId { get; set; }

    public bool HasSendProblems { get; set; }

    public virtual Repeater Repeater { get; set; }

    public virtual Unit Object { get; set; }
}
