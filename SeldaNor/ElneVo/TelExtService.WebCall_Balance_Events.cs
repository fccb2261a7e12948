/*
 * Supplies the add and remove bodies for twenty-three events on the TelExtService SOAP client,
 * each backed by its own field, ci through de. Every accessor runs the same lock-free loop. It
 * reads the current handler chain, builds a new chain with Delegate.Combine or Delegate.Remove,
 * and publishes it with Interlocked.CompareExchange only if the field still holds the chain it
 * read; otherwise it retries. No accessor touches another event's field, so the events share no
 * state and need no call order among themselves.
 */
namespace SeldaNor.ElneVo {
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.Web.Services;
    
    
    public partial class TelExtService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Handlers attached to this event are held in ci as a single multicast delegate, which the
        /// add and remove bodies below replace as a whole on each change.
        /// </summary>
        public event ZJGetWEBCallWEBIDList_xmlCompletedEventHandler ZJGetWEBCallWEBIDList_xmlCompleted {
            add {
                // The field is read once here; later passes of the loop work from the value
                // CompareExchange hands back rather than reading ci again.
                ZJGetWEBCallWEBIDList_xmlCompletedEventHandler get0 = this.ci;
                ZJGetWEBCallWEBIDList_xmlCompletedEventHandler get1;
                do {
                    // get1 is the chain this pass builds on and also the comparand CompareExchange
                    // must find in ci for the write to happen.
                    get1 = get0;
                    // Delegate.Combine leaves get1 untouched and returns a new delegate whose
                    // invocation list is get1's followed by value's. Combine(null, A) yields A and
                    // Combine(chain, null) yields chain, so the first subscriber and a null
                    // handler need no branch. The cast is needed because Combine returns plain
                    // Delegate.
                    ZJGetWEBCallWEBIDList_xmlCompletedEventHandler set0 = ((ZJGetWEBCallWEBIDList_xmlCompletedEventHandler)(System.Delegate.Combine(get1, value)));
                    // Stores set0 into ci only if ci still holds get1, and returns whatever ci
                    // held just before the call. Example: thread X reads [A] and builds [A, B]
                    // while thread Y swaps [A] for [A, C]. X's exchange finds [A, C], writes
                    // nothing and receives [A, C], and its next pass builds [A, C, B], so neither
                    // B nor C is lost.
                    get0 = System.Threading.Interlocked.CompareExchange(ref ci, set0, get1);
                }
                while ((get0 != get1));
            }
            // Unsubscribing uses the same read, build and swap loop, so a handler added by another
            // thread between this read and this write is not wiped out by a stale chain.
            remove {
                ZJGetWEBCallWEBIDList_xmlCompletedEventHandler get0 = this.ci;
                ZJGetWEBCallWEBIDList_xmlCompletedEventHandler get1;
                do {
                    get1 = get0;
                    // Delegate.Remove takes out only the last occurrence of value's invocation
                    // list. With [A, B, A] and value A the result is [A, B]. A handler that is not
                    // in the chain leaves it unchanged, and removing the sole handler yields null,
                    // so the event again has no subscribers.
                    ZJGetWEBCallWEBIDList_xmlCompletedEventHandler set0 = ((ZJGetWEBCallWEBIDList_xmlCompletedEventHandler)(System.Delegate.Remove(get1, value)));
                    // When the swap fails because ci moved on, the returned chain becomes the next
                    // snapshot, so value is removed from the current chain instead of from one
                    // that has already been replaced.
                    get0 = System.Threading.Interlocked.CompareExchange(ref ci, set0, get1);
                }
                while ((get0 != get1));
            }
        }
        
        /// <summary>
        /// Each event owns exactly one field. When copying an accessor pair for a new event, the
        /// initial read and both CompareExchange targets must all name the new field, or handlers
        /// would be merged into another event's chain.
        /// </summary>
        public event ZJGetWEBCallWebSendCallerCompletedEventHandler ZJGetWEBCallWebSendCallerCompleted {
            add {
                ZJGetWEBCallWebSendCallerCompletedEventHandler get0 = this.cj;
                ZJGetWEBCallWebSendCallerCompletedEventHandler get1;
                do {
                    get1 = get0;
                    // Adding the same handler twice puts it in the chain twice, so it runs twice
                    // per raise and needs two removals before it stops.
                    ZJGetWEBCallWebSendCallerCompletedEventHandler set0 = ((ZJGetWEBCallWebSendCallerCompletedEventHandler)(System.Delegate.Combine(get1, value)));
                    get0 = System.Threading.Interlocked.CompareExchange(ref cj, set0, get1);
                }
                while ((get0 != get1));
            }
            remove {
                ZJGetWEBCallWebSendCallerCompletedEventHandler get0 = this.cj;
                ZJGetWEBCallWebSendCallerCompletedEventHandler get1;
                do {
                    get1 = get0;
                    // A null value leaves the chain as it is, since Delegate.Remove(chain, null)
                    // returns chain; the exchange then writes the same delegate back and the loop
                    // ends.
                    ZJGetWEBCallWebSendCallerCompletedEventHandler set0 = ((ZJGetWEBCallWebSendCallerCompletedEventHandler)(System.Delegate.Remove(get1, value)));
                    get0 = System.Threading.Interlocked.CompareExchange(ref cj, set0, get1);
                }
                while ((get0 != get1));
            }
        }
        
        /// <summary>
        /// A caller's += on this event runs the add body with the handler as value, and -= runs the
        /// remove body. Code outside the class can subscribe and unsubscribe but cannot read,
        /// invoke or reset ck through the event.
        /// </summary>
        public event ZJGetWEBCallWebSendCaller2CompletedEventHandler ZJGetWEBCallWebSendCaller2Completed {
            add {
                ZJGetWEBCallWebSendCaller2CompletedEventHandler get0 = this.ck;
                ZJGetWEBCallWebSendCaller2CompletedEventHandler get1;
                do {
                    get1 = get0;
                    // Combine requires both delegates to be of the same type. ck and value are
                    // both ZJGetWEBCallWebSendCaller2CompletedEventHandler, so neither the combine
                    // nor the cast back can fail on a type mismatch.
                    ZJGetWEBCallWebSendCaller2CompletedEventHandler set0 = ((ZJGetWEBCallWebSendCaller2CompletedEventHandler)(System.Delegate.Combine(get1, value)));
                    get0 = System.Threading.Interlocked.CompareExchange(ref ck, set0, get1);
                }
                while ((get0 != get1));
            }
            remove {
                ZJGetWEBCallWebSendCaller2CompletedEventHandler get0 = this.ck;
                ZJGetWEBCallWebSendCaller2CompletedEventHandler get1;
                do {
                    get1 = get0;
                    ZJGetWEBCallWebSendCaller2CompletedEventHandler set0 = ((ZJGetWEBCallWebSendCaller2CompletedEventHandler)(System.Delegate.Remove(get1, value)));
                    // Removal matches handlers by delegate equality, meaning the same target
                    // object and the same method, so -= with a freshly created delegate for the
                    // same instance method removes the earlier subscription.
                    get0 = System.Threading.Interlocked.CompareExchange(ref ck, set0, get1);
                }
                while ((get0 != get1));
            }
        }
        
        /// <summary>
        /// No lock guards cl. A thread reading it while this loop runs sees either the whole old
        /// chain or the whole new one, because each change publishes a new delegate instead of
        /// editing the existing one.
        /// </summary>
        public event ZJGetWEBCallWebSendCallerByShortNumCompletedEventHandler ZJGetWEBCallWebSendCallerByShortNumCompleted {
            add {
                ZJGetWEBCallWebSendCallerByShortNumCompletedEventHandler get0 = this.cl;
                ZJGetWEBCallWebSendCallerByShortNumCompletedEventHandler get1;
                do {
                    get1 = get0;
                    ZJGetWEBCallWebSendCallerByShortNumCompletedEventHandler set0 = ((ZJGetWEBCallWebSendCallerByShortNumCompletedEventHandler)(System.Delegate.Combine(get1, value)));
                    get0 = System.Threading.Interlocked.CompareExchange(ref cl, set0, get1);
                }
                while ((get0 != get1));
            }
            remove {
                ZJGetWEBCallWebSendCallerByShortNumCompletedEventHandler get0 = this.cl;
                ZJGetWEBCallWebSendCallerByShortNumCompletedEventHandler get1;
                do {
                    get1 = get0;
                    ZJGetWEBCallWebSendCallerByShortNumCompletedEventHandler set0 = ((ZJGetWEBCallWebSendCallerByShortNumCompletedEventHandler)(System.Delegate.Remove(get1, value)));
                    // Under contention this loop may take several passes. Each pass allocates a
                    // fresh delegate from Remove, and the ones whose swap failed are simply
                    // dropped.
                    get0 = System.Threading.Interlocked.CompareExchange(ref cl, set0, get1);
                }
                while ((get0 != get1));
            }
        }
        
        public event ZJGetWEBCallWEBCallIDListCompletedEventHandler ZJGetWEBCallWEBCallIDListCompleted {
            add {
                ZJGetWEBCallWEBCallIDListCompletedEventHandler get0 = this.cm;
                ZJGetWEBCallWEBCallIDListCompletedEventHandler get1;
                do {
                    get1 = get0;
                    ZJGetWEBCallWEBCallIDListCompletedEventHandler set0 = ((ZJGetWEBCallWEBCallIDListCompletedEventHandler)(System.Delegate.Combine(get1, value)));
                    // The ref argument names the cm field itself, so the exchange acts on this
                    // instance's shared field rather than on the local copy held in get1.
                    get0 = System.Threading.Interlocked.CompareExchange(ref cm, set0, get1);
                }
                while ((get0 != get1));
            }
            remove {
                ZJGetWEBCallWEBCallIDListCompletedEventHandler get0 = this.cm;
                ZJGetWEBCallWEBCallIDListCompletedEventHandler get1;
                do {
                    get1 = get0;
                    // Delegate.Remove(null, value) returns null, so unsubscribing when there are
                    // no handlers swaps null for null on the first pass and cm stays null.
                    ZJGetWEBCallWEBCallIDListCompletedEventHandler set0 = ((ZJGetWEBCallWEBCallIDListCompletedEventHandler)(System.Delegate.Remove(get1, value)));
                    get0 = System.Threading.Interlocked.CompareExchange(ref cm, set0, get1);
                }
                while ((get0 != get1));
            }
        }
        
        public event ZJGetWEBCallWEBCallIDList_xmlCompletedEventHandler ZJGetWEBCallWEBCallIDList_xmlCompleted {
            add {
                ZJGetWEBCallWEBCallIDList_xmlCompletedEventHandler get0 = this.cn;
                ZJGetWEBCallWEBCallIDList_xmlCompletedEventHandler get1;
                do {
                    get1 = get0;
                    // Handlers run in the order they were combined: adding A then B to cn gives
                    // [A, B], so a raise calls A before B.
                    ZJGetWEBCallWEBCallIDList_xmlCompletedEventHandler set0 = ((ZJGetWEBCallWEBCallIDList_xmlCompletedEventHandler)(System.Delegate.Combine(get1, value)));
                    get0 = System.Threading.Interlocked.CompareExchange(ref cn, set0, get1);
                }
                while ((get0 != get1));
            }
            remove {
                ZJGetWEBCallWEBCallIDList_xmlCompletedEventHandler get0 = this.cn;
                ZJGetWEBCallWEBCallIDList_xmlCompletedEventHandler get1;
                do {
                    get1 = get0;
                    ZJGetWEBCallWEBCallIDList_xmlCompletedEventHandler set0 = ((ZJGetWEBCallWEBCallIDList_xmlCompletedEventHandler)(System.Delegate.Remove(get1, value)));
                    get0 = System.Threading.Interlocked.CompareExchange(ref cn, set0, get1);
                }
                while ((get0 != get1));
            }
        }
        
        public event HelloWorldCompletedEventHandler HelloWorldCompleted {
            add {
                // get0, get1 and set0 are locals of each call, so two threads inside this accessor
                // each hold their own snapshot; co is the only state they share.
                HelloWorldCompletedEventHandler get0 = this.co;
                HelloWorldCompletedEventHandler get1;
                do {
                    get1 = get0;
                    HelloWorldCompletedEventHandler set0 = ((HelloWorldCompletedEventHandler)(System.Delegate.Combine(get1, value)));
                    get0 = System.Threading.Interlocked.CompareExchange(ref co, set0, get1);
                }
                while ((get0 != get1));
            }
            remove {
                HelloWorldCompletedEventHandler get0 = this.co;
                HelloWorldCompletedEventHandler get1;
                do {
                    get1 = get0;
                    HelloWorldCompletedEventHandler set0 = ((HelloWorldCompletedEventHandler)(System.Delegate.Remove(get1, value)));
                    get0 = System.Threading.Interlocked.CompareExchange(ref co, set0, get1);
                }
                while ((get0 != get1));
            }
        }
        
        public event ZJGetAgentBalanceCompletedEventHandler ZJGetAgentBalanceCompleted {
            add {
                ZJGetAgentBalanceCompletedEventHandler get0 = this.cp;
                ZJGetAgentBalanceCompletedEventHandler get1;
                do {
                    get1 = get0;
                    ZJGetAgentBalanceCompletedEventHandler set0 = ((ZJGetAgentBalanceCompletedEventHandler)(System.Delegate.Combine(get1, value)));
                    // The loop never waits. A thread whose swap fails retries at once with the
                    // newer chain, and it stops as soon as a pass finds cp unchanged since its
                    // snapshot.
                    get0 = System.Threading.Interlocked.CompareExchange(ref cp, set0, get1);
                }
                while ((get0 != get1));
            }
            remove {
                ZJGetAgentBalanceCompletedEventHandler get0 = this.cp;
                ZJGetAgentBalanceCompletedEventHandler get1;
                do {
                    get1 = get0;
                    ZJGetAgentBalanceCompletedEventHandler set0 = ((ZJGetAgentBalanceCompletedEventHandler)(System.Delegate.Remove(get1, value)));
                    // Example: cp holds [A, B], and this thread builds [B] to drop A while another
                    // thread adds C, making [A, B, C]. The exchange returns [A, B, C], and the
                    // next pass builds [B, C] from it.
                    get0 = System.Threading.Interlocked.CompareExchange(ref cp, set0, get1);
                }
                while ((get0 != get1));
            }
        }
        
        public event ZJGetAgentBalance_xmlCompletedEventHandler ZJGetAgentBalance_xmlCompleted {
            add {
                ZJGetAgentBalance_xmlCompletedEventHandler get0 = this.cq;
                ZJGetAgentBalance_xmlCompletedEventHandler get1;
                do {
                    get1 = get0;
                    // Combining two nulls gives null, so adding a null handler to an event with
                    // none leaves cq null.
                    ZJGetAgentBalance_xmlCompletedEventHandler set0 = ((ZJGetAgentBalance_xmlCompletedEventHandler)(System.Delegate.Combine(get1, value)));
                    get0 = System.Threading.Interlocked.CompareExchange(ref cq, set0, get1);
                }
                while ((get0 != get1));
            }
            remove {
                ZJGetAgentBalance_xmlCompletedEventHandler get0 = this.cq;
                ZJGetAgentBalance_xmlCompletedEventHandler get1;
                do {
                    get1 = get0;
                    // If value is itself a chain such as [B, C], Remove drops it only where B and
                    // C appear together in that order: [A, B, C] becomes [A], while [B, A, C]
                    // stays unchanged.
                    ZJGetAgentBalance_xmlCompletedEventHandler set0 = ((ZJGetAgentBalance_xmlCompletedEventHandler)(System.Delegate.Remove(get1, value)));
                    get0 = System.Threading.Interlocked.CompareExchange(ref cq, set0, get1);
                }
                while ((get0 != get1));
            }
        }
        
        public event ZJGetAgentPayListCompletedEventHandler ZJGetAgentPayListCompleted {
            add {
                ZJGetAgentPayListCompletedEventHandler get0 = this.cr;
                ZJGetAgentPayListCompletedEventHandler get1;
                do {
                    get1 = get0;
                    ZJGetAgentPayListCompletedEventHandler set0 = ((ZJGetAgentPayListCompletedEventHandler)(System.Delegate.Combine(get1, value)));
                    // Each successful pass replaces cr with a new delegate object, so any code
                    // that copied cr earlier still holds the handler list as it was at that time.
                    get0 = System.Threading.Interlocked.CompareExchange(ref cr, set0, get1);
                }
                while ((get0 != get1));
            }
            remove {
                ZJGetAgentPayListCompletedEventHandler get0 = this.cr;
                ZJGetAgentPayListCompletedEventHandler get1;
                do {
                    get1 = get0;
                    ZJGetAgentPayListCompletedEventHandler set0 = ((ZJGetAgentPayListCompletedEventHandler)(System.Delegate.Remove(get1, value)));
                    get0 = System.Threading.Interlocked.CompareExchange(ref cr, set0, get1);
                }
                while ((get0 != get1));
            }
        }
        
        /// <summary>
        /// Subscribing to this event and to ZJGetAgentPayListCompleted are independent. The two
        /// accessors exchange different fields, cs and cr, so a handler added to one never runs for
        /// the other.
        /// </summary>
        public event ZJGetAgentPayList_xmlCompletedEventHandler ZJGetAgentPayList_xmlCompleted {
            add {
                ZJGetAgentPayList_xmlCompletedEventHandler get0 = this.cs;
                ZJGetAgentPayList_xmlCompletedEventHandler get1;
                do {
                    get1 = get0;
                    ZJGetAgentPayList_xmlCompletedEventHandler set0 = ((ZJGetAgentPayList_xmlCompletedEventHandler)(System.Delegate.Combine(get1, value)));
                    get0 = System.Threading.Interlocked.CompareExchange(ref cs, set0, get1);
                }
                while ((get0 != get1));
            }
            remove {
                ZJGetAgentPayList_xmlCompletedEventHandler get0 = this.cs;
                ZJGetAgentPayList_xmlCompletedEventHandler get1;
                do {
                    get1 = get0;
                    ZJGetAgentPayList_xmlCompletedEventHandler set0 = ((ZJGetAgentPayList_xmlCompletedEventHandler)(System.Delegate.Remove(get1, value)));
                    get0 = System.Threading.Interlocked.CompareExchange(ref cs, set0, get1);
                }
                while ((get0 != get1));
            }
        }
        
        public event ZJGetVoiceListCompletedEventHandler ZJGetVoiceListCompleted {
            add {
                ZJGetVoiceListCompletedEventHandler get0 = this.ct;
                ZJGetVoiceListCompletedEventHandler get1;
                do {
                    get1 = get0;
                    // Invocation lists are flattened on combine: if value is itself a chain [B,
                    // C], adding it to [A] gives [A, B, C] rather than a nested list.
                    ZJGetVoiceListCompletedEventHandler set0 = ((ZJGetVoiceListCompletedEventHandler)(System.Delegate.Combine(get1, value)));
                    get0 = System.Threading.Interlocked.CompareExchange(ref ct, set0, get1);
                }
                while ((get0 != get1));
            }
            remove {
                ZJGetVoiceListCompletedEventHandler get0 = this.ct;
                ZJGetVoiceListCompletedEventHandler get1;
                do {
                    get1 = get0;
                    ZJGetVoiceListCompletedEventHandler set0 = ((ZJGetVoiceListCompletedEventHandler)(System.Delegate.Remove(get1, value)));
                    get0 = System.Threading.Interlocked.CompareExchange(ref ct, set0, get1);
                }
                while ((get0 != get1));
            }
        }
        
        public event ZJGetVoiceList_xmlCompletedEventHandler ZJGetVoiceList_xmlCompleted {
            add {
                ZJGetVoiceList_xmlCompletedEventHandler get0 = this.cu;
                ZJGetVoiceList_xmlCompletedEventHandler get1;
                do {
                    get1 = get0;
                    ZJGetVoiceList_xmlCompletedEventHandler set0 = ((ZJGetVoiceList_xmlCompletedEventHandler)(System.Delegate.Combine(get1, value)));
                    get0 = System.Threading.Interlocked.CompareExchange(ref cu, set0, get1);
                }
                while ((get0 != get1));
            }
            remove {
                ZJGetVoiceList_xmlCompletedEventHandler get0 = this.cu;
                ZJGetVoiceList_xmlCompletedEventHandler get1;
                do {
                    get1 = get0;
                    // If two threads remove different handlers from [A, B] at once, one swap wins
                    // and the other thread recomputes from the winner's chain. cu then ends as
                    // null, with both handlers gone.
                    ZJGetVoiceList_xmlCompletedEventHandler set0 = ((ZJGetVoiceList_xmlCompletedEventHandler)(System.Delegate.Remove(get1, value)));
                    get0 = System.Threading.Interlocked.CompareExchange(ref cu, set0, get1);
                }
                while ((get0 != get1));
            }
        }
        
        /// <summary>
        /// Each += or -= on this event allocates a new invocation-list delegate, so frequent
        /// subscribe and unsubscribe pairs allocate on every call.
        /// </summary>
        public event ZJGetAllEnterBalanceCompletedEventHandler ZJGetAllEnterBalanceCompleted {
            add {
                ZJGetAllEnterBalanceCompletedEventHandler get0 = this.cv;
                ZJGetAllEnterBalanceCompletedEventHandler get1;
                do {
                    get1 = get0;
                    ZJGetAllEnterBalanceCompletedEventHandler set0 = ((ZJGetAllEnterBalanceCompletedEventHandler)(System.Delegate.Combine(get1, value)));
                    get0 = System.Threading.Interlocked.CompareExchange(ref cv, set0, get1);
                }
                while ((get0 != get1));
            }
            remove {
                ZJGetAllEnterBalanceCompletedEventHandler get0 = this.cv;
                ZJGetAllEnterBalanceCompletedEventHandler get1;
                do {
                    get1 = get0;
                    ZJGetAllEnterBalanceCompletedEventHandler set0 = ((ZJGetAllEnterBalanceCompletedEventHandler)(System.Delegate.Remove(get1, value)));
                    get0 = System.Threading.Interlocked.CompareExchange(ref cv, set0, get1);
                }
                while ((get0 != get1));
            }
        }
        
        public event ZJGetAllEnterBalance_xmlCompletedEventHandler ZJGetAllEnterBalance_xmlCompleted {
            add {
                ZJGetAllEnterBalance_xmlCompletedEventHandler get0 = this.cw;
                ZJGetAllEnterBalance_xmlCompletedEventHandler get1;
                do {
                    get1 = get0;
                    ZJGetAllEnterBalance_xmlCompletedEventHandler set0 = ((ZJGetAllEnterBalance_xmlCompletedEventHandler)(System.Delegate.Combine(get1, value)));
                    // The comparand is get1, not get0. After a failed exchange get0 already holds
                    // the newer chain, and the next pass copies it into get1 before combining.
                    get0 = System.Threading.Interlocked.CompareExchange(ref cw, set0, get1);
                }
                while ((get0 != get1));
            }
            remove {
                ZJGetAllEnterBalance_xmlCompletedEventHandler get0 = this.cw;
                ZJGetAllEnterBalance_xmlCompletedEventHandler get1;
                do {
                    get1 = get0;
                    ZJGetAllEnterBalance_xmlCompletedEventHandler set0 = ((ZJGetAllEnterBalance_xmlCompletedEventHandler)(System.Delegate.Remove(get1, value)));
                    get0 = System.Threading.Interlocked.CompareExchange(ref cw, set0, get1);
                }
                while ((get0 != get1));
            }
        }
        
        public event ZJGetAllEnterAutoPayCompletedEventHandler ZJGetAllEnterAutoPayCompleted {
            add {
                ZJGetAllEnterAutoPayCompletedEventHandler get0 = this.cx;
                ZJGetAllEnterAutoPayCompletedEventHandler get1;
                do {
                    get1 = get0;
                    ZJGetAllEnterAutoPayCompletedEventHandler set0 = ((ZJGetAllEnterAutoPayCompletedEventHandler)(System.Delegate.Combine(get1, value)));
                    get0 = System.Threading.Interlocked.CompareExchange(ref cx, set0, get1);
                }
                while ((get0 != get1));
            }
            remove {
                ZJGetAllEnterAutoPayCompletedEventHandler get0 = this.cx;
                ZJGetAllEnterAutoPayCompletedEventHandler get1;
                do {
                    get1 = get0;
                    // Example: cx holds [A, B, C] and value is B, so Remove returns [A, C]. If no
                    // other thread touched cx, the first CompareExchange stores it and returns [A,
                    // B, C], which matches get1 and ends the loop.
                    ZJGetAllEnterAutoPayCompletedEventHandler set0 = ((ZJGetAllEnterAutoPayCompletedEventHandler)(System.Delegate.Remove(get1, value)));
                    get0 = System.Threading.Interlocked.CompareExchange(ref cx, set0, get1);
                }
                while ((get0 != get1));
            }
        }
        
        public event ZJGetAllEnterAutoPay_xmlCompletedEventHandler ZJGetAllEnterAutoPay_xmlCompleted {
            add {
                ZJGetAllEnterAutoPay_xmlCompletedEventHandler get0 = this.cy;
                ZJGetAllEnterAutoPay_xmlCompletedEventHandler get1;
                do {
                    get1 = get0;
                    // set0 is computed before the exchange and discarded if the exchange fails;
                    // the new handler appears in cy only once a pass succeeds.
                    ZJGetAllEnterAutoPay_xmlCompletedEventHandler set0 = ((ZJGetAllEnterAutoPay_xmlCompletedEventHandler)(System.Delegate.Combine(get1, value)));
                    get0 = System.Threading.Interlocked.CompareExchange(ref cy, set0, get1);
                }
                while ((get0 != get1));
            }
            remove {
                ZJGetAllEnterAutoPay_xmlCompletedEventHandler get0 = this.cy;
                ZJGetAllEnterAutoPay_xmlCompletedEventHandler get1;
                do {
                    get1 = get0;
                    ZJGetAllEnterAutoPay_xmlCompletedEventHandler set0 = ((ZJGetAllEnterAutoPay_xmlCompletedEventHandler)(System.Delegate.Remove(get1, value)));
                    get0 = System.Threading.Interlocked.CompareExchange(ref cy, set0, get1);
                }
                while ((get0 != get1));
            }
        }
        
        public event ZJGetAllEnterNoAutoPayCompletedEventHandler ZJGetAllEnterNoAutoPayCompleted {
            add {
                ZJGetAllEnterNoAutoPayCompletedEventHandler get0 = this.cz;
                ZJGetAllEnterNoAutoPayCompletedEventHandler get1;
                do {
                    get1 = get0;
                    ZJGetAllEnterNoAutoPayCompletedEventHandler set0 = ((ZJGetAllEnterNoAutoPayCompletedEventHandler)(System.Delegate.Combine(get1, value)));
                    get0 = System.Threading.Interlocked.CompareExchange(ref cz, set0, get1);
                }
                while ((get0 != get1));
            }
            // The remove body writes a new chain to cz and never alters an existing delegate, so
            // any chain already obtained from cz keeps all its handlers.
            remove {
                ZJGetAllEnterNoAutoPayCompletedEventHandler get0 = this.cz;
                ZJGetAllEnterNoAutoPayCompletedEventHandler get1;
                do {
                    get1 = get0;
                    ZJGetAllEnterNoAutoPayCompletedEventHandler set0 = ((ZJGetAllEnterNoAutoPayCompletedEventHandler)(System.Delegate.Remove(get1, value)));
                    get0 = System.Threading.Interlocked.CompareExchange(ref cz, set0, get1);
                }
                while ((get0 != get1));
            }
        }
        
        public event ZJGetAllEnterNoAutoPay_xmlCompletedEventHandler ZJGetAllEnterNoAutoPay_xmlCompleted {
            add {
                // Reading da without a lock may return a value that is already out of date. That
                // costs at most an extra pass, because the exchange below rejects any stale
                // snapshot and the loop retries.
                ZJGetAllEnterNoAutoPay_xmlCompletedEventHandler get0 = this.da;
                ZJGetAllEnterNoAutoPay_xmlCompletedEventHandler get1;
                do {
                    get1 = get0;
                    ZJGetAllEnterNoAutoPay_xmlCompletedEventHandler set0 = ((ZJGetAllEnterNoAutoPay_xmlCompletedEventHandler)(System.Delegate.Combine(get1, value)));
                    get0 = System.Threading.Interlocked.CompareExchange(ref da, set0, get1);
                }
                while ((get0 != get1));
            }
            remove {
                ZJGetAllEnterNoAutoPay_xmlCompletedEventHandler get0 = this.da;
                ZJGetAllEnterNoAutoPay_xmlCompletedEventHandler get1;
                do {
                    get1 = get0;
                    ZJGetAllEnterNoAutoPay_xmlCompletedEventHandler set0 = ((ZJGetAllEnterNoAutoPay_xmlCompletedEventHandler)(System.Delegate.Remove(get1, value)));
                    get0 = System.Threading.Interlocked.CompareExchange(ref da, set0, get1);
                }
                while ((get0 != get1));
            }
        }
        
        public event ZJGetEnterNoCallInFeeCustCompletedEventHandler ZJGetEnterNoCallInFeeCustCompleted {
            add {
                ZJGetEnterNoCallInFeeCustCompletedEventHandler get0 = this.db;
                ZJGetEnterNoCallInFeeCustCompletedEventHandler get1;
                do {
                    get1 = get0;
                    ZJGetEnterNoCallInFeeCustCompletedEventHandler set0 = ((ZJGetEnterNoCallInFeeCustCompletedEventHandler)(System.Delegate.Combine(get1, value)));
                    // The exchange is atomic with respect to other CompareExchange calls on db, so
                    // two adds cannot both succeed from the same snapshot; the second must rebuild
                    // from the first's result.
                    get0 = System.Threading.Interlocked.CompareExchange(ref db, set0, get1);
                }
                while ((get0 != get1));
            }
            remove {
                ZJGetEnterNoCallInFeeCustCompletedEventHandler get0 = this.db;
                ZJGetEnterNoCallInFeeCustCompletedEventHandler get1;
                do {
                    get1 = get0;
                    ZJGetEnterNoCallInFeeCustCompletedEventHandler set0 = ((ZJGetEnterNoCallInFeeCustCompletedEventHandler)(System.Delegate.Remove(get1, value)));
                    get0 = System.Threading.Interlocked.CompareExchange(ref db, set0, get1);
                }
                while ((get0 != get1));
            }
        }
        
        public event ZJGetEnterNoCallInFeeCust_xmlCompletedEventHandler ZJGetEnterNoCallInFeeCust_xmlCompleted {
            add {
                ZJGetEnterNoCallInFeeCust_xmlCompletedEventHandler get0 = this.dc;
                ZJGetEnterNoCallInFeeCust_xmlCompletedEventHandler get1;
                do {
                    get1 = get0;
                    ZJGetEnterNoCallInFeeCust_xmlCompletedEventHandler set0 = ((ZJGetEnterNoCallInFeeCust_xmlCompletedEventHandler)(System.Delegate.Combine(get1, value)));
                    get0 = System.Threading.Interlocked.CompareExchange(ref dc, set0, get1);
                }
                while ((get0 != get1));
            }
            remove {
                ZJGetEnterNoCallInFeeCust_xmlCompletedEventHandler get0 = this.dc;
                ZJGetEnterNoCallInFeeCust_xmlCompletedEventHandler get1;
                do {
                    get1 = get0;
                    // Example: dc holds [A, B, A, B] and value is the chain [A, B]; Remove drops
                    // the last matching run and gives [A, B].
                    ZJGetEnterNoCallInFeeCust_xmlCompletedEventHandler set0 = ((ZJGetEnterNoCallInFeeCust_xmlCompletedEventHandler)(System.Delegate.Remove(get1, value)));
                    get0 = System.Threading.Interlocked.CompareExchange(ref dc, set0, get1);
                }
                while ((get0 != get1));
            }
        }
        
        public event ZJGetEnterNoCallOutFeeCustCompletedEventHandler ZJGetEnterNoCallOutFeeCustCompleted {
            add {
                ZJGetEnterNoCallOutFeeCustCompletedEventHandler get0 = this.dd;
                ZJGetEnterNoCallOutFeeCustCompletedEventHandler get1;
                do {
                    get1 = get0;
                    ZJGetEnterNoCallOutFeeCustCompletedEventHandler set0 = ((ZJGetEnterNoCallOutFeeCustCompletedEventHandler)(System.Delegate.Combine(get1, value)));
                    // value may be any delegate of this handler type, including a lambda. A
                    // handler that is to be removed later should be kept in a variable and passed
                    // to both += and -=, so the remove body can match it.
                    get0 = System.Threading.Interlocked.CompareExchange(ref dd, set0, get1);
                }
                while ((get0 != get1));
            }
            remove {
                ZJGetEnterNoCallOutFeeCustCompletedEventHandler get0 = this.dd;
                ZJGetEnterNoCallOutFeeCustCompletedEventHandler get1;
                do {
                    get1 = get0;
                    ZJGetEnterNoCallOutFeeCustCompletedEventHandler set0 = ((ZJGetEnterNoCallOutFeeCustCompletedEventHandler)(System.Delegate.Remove(get1, value)));
                    get0 = System.Threading.Interlocked.CompareExchange(ref dd, set0, get1);
                }
                while ((get0 != get1));
            }
        }
        
        public event ZJGetEnterNoCallOutFeeCust_xmlCompletedEventHandler ZJGetEnterNoCallOutFeeCust_xmlCompleted {
            add {
                ZJGetEnterNoCallOutFeeCust_xmlCompletedEventHandler get0 = this.de;
                ZJGetEnterNoCallOutFeeCust_xmlCompletedEventHandler get1;
                do {
                    get1 = get0;
                    ZJGetEnterNoCallOutFeeCust_xmlCompletedEventHandler set0 = ((ZJGetEnterNoCallOutFeeCust_xmlCompletedEventHandler)(System.Delegate.Combine(get1, value)));
                    // Both halves of this pair mirror each other step for step, and only the
                    // Combine or Remove call differs, so a change to the retry logic belongs in
                    // both.
                    get0 = System.Threading.Interlocked.CompareExchange(ref de, set0, get1);
                }
                while ((get0 != get1));
            }
            remove {
                ZJGetEnterNoCallOutFeeCust_xmlCompletedEventHandler get0 = this.de;
                ZJGetEnterNoCallOutFeeCust_xmlCompletedEventHandler get1;
                do {
                    get1 = get0;
                    ZJGetEnterNoCallOutFeeCust_xmlCompletedEventHandler set0 = ((ZJGetEnterNoCallOutFeeCust_xmlCompletedEventHandler)(System.Delegate.Remove(get1, value)));
                    get0 = System.Threading.Interlocked.CompareExchange(ref de, set0, get1);
                }
                while ((get0 != get1));
            }
        }
    }
}
