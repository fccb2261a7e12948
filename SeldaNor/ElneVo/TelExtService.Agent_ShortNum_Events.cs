/*
 * Declares the completion events of a SOAP client proxy derived from SoapHttpClientProtocol. Each
 * event has explicit add and remove accessors that keep its subscribers in a private field of the
 * matching handler type. Adding a handler passes the stored value and the new handler to
 * Delegate.Combine and writes the result back. Removing does the same with Delegate.Remove. Each
 * event uses its own field, so changing one event's subscribers never touches another's. Most
 * operations appear twice, as a plain and an _xml event.
 */
namespace SeldaNor.ElneVo {
    public partial class TelExtService : global::System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <remarks/>
        public event ZJGetEnterNoSMSFeeCustCompletedEventHandler ZJGetEnterNoSMSFeeCustCompleted {
            // Delegate.Combine treats a null current value as empty, so the first handler added
            // becomes the stored delegate on its own, and later handlers are appended after it.
            add {
                // The cast is needed because Combine returns the base Delegate type. It cannot
                // fail here, since both arguments are this handler type or null, and Combine keeps
                // that type.
                this.df = ((ZJGetEnterNoSMSFeeCustCompletedEventHandler)(global::System.Delegate.Combine(this.df, value)));
            }
            remove {
                // Delegate.Remove takes out the last occurrence of value's invocation list. A
                // handler that was never added leaves the field as it was, and removing the only
                // handler leaves null.
                this.df = ((ZJGetEnterNoSMSFeeCustCompletedEventHandler)(global::System.Delegate.Remove(this.df, value)));
            }
        }

        /// <remarks/>
        public event ZJGetEnterNoSMSFeeCust_xmlCompletedEventHandler ZJGetEnterNoSMSFeeCust_xmlCompleted {
            add {
                // Adding the same handler twice stores it twice, so it is invoked twice through
                // this delegate and needs two removals before it is gone.
                this.dg = ((ZJGetEnterNoSMSFeeCust_xmlCompletedEventHandler)(global::System.Delegate.Combine(this.dg, value)));
            }
            remove {
                // A null value makes Delegate.Remove return the stored delegate unchanged, so
                // unsubscribing null has no effect.
                this.dg = ((ZJGetEnterNoSMSFeeCust_xmlCompletedEventHandler)(global::System.Delegate.Remove(this.dg, value)));
            }
        }

        /// <remarks/>
        public event ZJGetAgentAllCallInListCompletedEventHandler ZJGetAgentAllCallInListCompleted {
            add {
                // Combine with a null value returns the stored delegate as it is, so subscribing
                // null has no effect either.
                this.dh = ((ZJGetAgentAllCallInListCompletedEventHandler)(global::System.Delegate.Combine(this.dh, value)));
            }
            remove {
                // Example: after adding A, B, A the list is A, B, A. Removing A once leaves A, B,
                // because the last match is the one taken out.
                this.dh = ((ZJGetAgentAllCallInListCompletedEventHandler)(global::System.Delegate.Remove(this.dh, value)));
            }
        }

        /// <remarks/>
        public event ZJGetAgentAllCallInList_xmlCompletedEventHandler ZJGetAgentAllCallInList_xmlCompleted {
            add {
                // Combine builds a new delegate instead of changing the old one, so a reference to
                // the previous value read before this assignment still holds the old handler list.
                this.di = ((ZJGetAgentAllCallInList_xmlCompletedEventHandler)(global::System.Delegate.Combine(this.di, value)));
            }
            remove {
                this.di = ((ZJGetAgentAllCallInList_xmlCompletedEventHandler)(global::System.Delegate.Remove(this.di, value)));
            }
        }

        /// <remarks/>
        public event ZJGetAgentCallInListNoUsedCompletedEventHandler ZJGetAgentCallInListNoUsedCompleted {
            add {
                // Handlers run in the order they were added, because Combine places the new
                // handler after the existing invocation list.
                this.dj = ((ZJGetAgentCallInListNoUsedCompletedEventHandler)(global::System.Delegate.Combine(this.dj, value)));
            }
            remove {
                this.dj = ((ZJGetAgentCallInListNoUsedCompletedEventHandler)(global::System.Delegate.Remove(this.dj, value)));
            }
        }

        /// <remarks/>
        public event ZJGetAgentCallInListNoUsed_xmlCompletedEventHandler ZJGetAgentCallInListNoUsed_xmlCompleted {
            add {
                // This _xml event writes its own field, separate from the one behind
                // ZJGetAgentCallInListNoUsedCompleted, so subscribing here leaves that event's
                // handlers untouched.
                this.dk = ((ZJGetAgentCallInListNoUsed_xmlCompletedEventHandler)(global::System.Delegate.Combine(this.dk, value)));
            }
            remove {
                this.dk = ((ZJGetAgentCallInListNoUsed_xmlCompletedEventHandler)(global::System.Delegate.Remove(this.dk, value)));
            }
        }

        /// <remarks/>
        public event ZJGetAgentCallInListByNumber400CompletedEventHandler ZJGetAgentCallInListByNumber400Completed {
            add {
                this.dl = ((ZJGetAgentCallInListByNumber400CompletedEventHandler)(global::System.Delegate.Combine(this.dl, value)));
            }
            remove {
                // Removal matches by target and method, so removing a separately written lambda
                // with the same body as a subscribed one leaves the field unchanged.
                this.dl = ((ZJGetAgentCallInListByNumber400CompletedEventHandler)(global::System.Delegate.Remove(this.dl, value)));
            }
        }

        /// <remarks/>
        public event ZJGetAgentCallInListByNumber400_xmlCompletedEventHandler ZJGetAgentCallInListByNumber400_xmlCompleted {
            add {
                // If value is itself a multicast delegate, Combine appends its whole invocation
                // list, so several handlers can be added in one call.
                this.dm = ((ZJGetAgentCallInListByNumber400_xmlCompletedEventHandler)(global::System.Delegate.Combine(this.dm, value)));
            }
            remove {
                // Removing a multicast value only succeeds when its whole invocation list appears
                // as one contiguous run in the stored list. Otherwise the field keeps its current
                // value.
                this.dm = ((ZJGetAgentCallInListByNumber400_xmlCompletedEventHandler)(global::System.Delegate.Remove(this.dm, value)));
            }
        }

        /// <remarks/>
        public event ZJGetAgentAllShortNumListByAllCallInIDCompletedEventHandler ZJGetAgentAllShortNumListByAllCallInIDCompleted {
            add {
                this.dn = ((ZJGetAgentAllShortNumListByAllCallInIDCompletedEventHandler)(global::System.Delegate.Combine(this.dn, value)));
            }
            remove {
                this.dn = ((ZJGetAgentAllShortNumListByAllCallInIDCompletedEventHandler)(global::System.Delegate.Remove(this.dn, value)));
            }
        }

        /// <remarks/>
        public event ZJGetAgentAllShortNumListByAllCallInID_xmlCompletedEventHandler ZJGetAgentAllShortNumListByAllCallInID_xmlCompleted {
            add {
                // Like its plain counterpart ZJGetAgentAllShortNumListByAllCallInIDCompleted, this
                // event keeps its handlers in a field of its own, here dp.
                this.dp = ((ZJGetAgentAllShortNumListByAllCallInID_xmlCompletedEventHandler)(global::System.Delegate.Combine(this.dp, value)));
            }
            remove {
                this.dp = ((ZJGetAgentAllShortNumListByAllCallInID_xmlCompletedEventHandler)(global::System.Delegate.Remove(this.dp, value)));
            }
        }

        /// <remarks/>
        public event ZJGetAgentNoUsedShortNumListByAllCallInIDCompletedEventHandler ZJGetAgentNoUsedShortNumListByAllCallInIDCompleted {
            add {
                this.dq = ((ZJGetAgentNoUsedShortNumListByAllCallInIDCompletedEventHandler)(global::System.Delegate.Combine(this.dq, value)));
            }
            remove {
                this.dq = ((ZJGetAgentNoUsedShortNumListByAllCallInIDCompletedEventHandler)(global::System.Delegate.Remove(this.dq, value)));
            }
        }

        /// <remarks/>
        public event ZJGetAgentNoUsedShortNumListByAllCallInID_xmlCompletedEventHandler ZJGetAgentNoUsedShortNumListByAllCallInID_xmlCompleted {
            add {
                this.dr = ((ZJGetAgentNoUsedShortNumListByAllCallInID_xmlCompletedEventHandler)(global::System.Delegate.Combine(this.dr, value)));
            }
            remove {
                this.dr = ((ZJGetAgentNoUsedShortNumListByAllCallInID_xmlCompletedEventHandler)(global::System.Delegate.Remove(this.dr, value)));
            }
        }

        /// <remarks/>
        public event ZJGetAgentShortNumByAllCallInIDCompletedEventHandler ZJGetAgentShortNumByAllCallInIDCompleted {
            add {
                this.ds = ((ZJGetAgentShortNumByAllCallInIDCompletedEventHandler)(global::System.Delegate.Combine(this.ds, value)));
            }
            remove {
                this.ds = ((ZJGetAgentShortNumByAllCallInIDCompletedEventHandler)(global::System.Delegate.Remove(this.ds, value)));
            }
        }

        /// <remarks/>
        public event ZJGetAgentShortNumByAllCallInID_xmlCompletedEventHandler ZJGetAgentShortNumByAllCallInID_xmlCompleted {
            add {
                this.du = ((ZJGetAgentShortNumByAllCallInID_xmlCompletedEventHandler)(global::System.Delegate.Combine(this.du, value)));
            }
            remove {
                this.du = ((ZJGetAgentShortNumByAllCallInID_xmlCompletedEventHandler)(global::System.Delegate.Remove(this.du, value)));
            }
        }

        /// <remarks/>
        public event ZJSetShortNumStatusCompletedEventHandler ZJSetShortNumStatusCompleted {
            add {
                // ZJSetShortNumStatusCompleted is the only event here without an _xml counterpart,
                // so its handlers live in a single field with no paired event.
                this.dv = ((ZJSetShortNumStatusCompletedEventHandler)(global::System.Delegate.Combine(this.dv, value)));
            }
            remove {
                this.dv = ((ZJSetShortNumStatusCompletedEventHandler)(global::System.Delegate.Remove(this.dv, value)));
            }
        }

        /// <remarks/>
        public event ZJGetProvinceInfoCompletedEventHandler ZJGetProvinceInfoCompleted {
            add {
                this.dw = ((ZJGetProvinceInfoCompletedEventHandler)(global::System.Delegate.Combine(this.dw, value)));
            }
            remove {
                this.dw = ((ZJGetProvinceInfoCompletedEventHandler)(global::System.Delegate.Remove(this.dw, value)));
            }
        }

        /// <remarks/>
        public event ZJGetProvinceInfo_xmlCompletedEventHandler ZJGetProvinceInfo_xmlCompleted {
            add {
                this.dx = ((ZJGetProvinceInfo_xmlCompletedEventHandler)(global::System.Delegate.Combine(this.dx, value)));
            }
            remove {
                this.dx = ((ZJGetProvinceInfo_xmlCompletedEventHandler)(global::System.Delegate.Remove(this.dx, value)));
            }
        }

        /// <remarks/>
        public event ZJGetCityInfoCompletedEventHandler ZJGetCityInfoCompleted {
            add {
                this.dy = ((ZJGetCityInfoCompletedEventHandler)(global::System.Delegate.Combine(this.dy, value)));
            }
            remove {
                this.dy = ((ZJGetCityInfoCompletedEventHandler)(global::System.Delegate.Remove(this.dy, value)));
            }
        }

        /// <remarks/>
        public event ZJGetCityInfo_xmlCompletedEventHandler ZJGetCityInfo_xmlCompleted {
            add {
                // The city _xml event pairs with ZJGetCityInfoCompleted above and keeps its
                // handlers in dz, apart from dy.
                this.dz = ((ZJGetCityInfo_xmlCompletedEventHandler)(global::System.Delegate.Combine(this.dz, value)));
            }
            remove {
                this.dz = ((ZJGetCityInfo_xmlCompletedEventHandler)(global::System.Delegate.Remove(this.dz, value)));
            }
        }

        /// <remarks/>
        public event ZJGetEnterInfoCompletedEventHandler ZJGetEnterInfoCompleted {
            add {
                this.ea = ((ZJGetEnterInfoCompletedEventHandler)(global::System.Delegate.Combine(this.ea, value)));
            }
            remove {
                this.ea = ((ZJGetEnterInfoCompletedEventHandler)(global::System.Delegate.Remove(this.ea, value)));
            }
        }

        /// <remarks/>
        public event ZJGetEnterInfo_xmlCompletedEventHandler ZJGetEnterInfo_xmlCompleted {
            add {
                this.eb = ((ZJGetEnterInfo_xmlCompletedEventHandler)(global::System.Delegate.Combine(this.eb, value)));
            }
            remove {
                this.eb = ((ZJGetEnterInfo_xmlCompletedEventHandler)(global::System.Delegate.Remove(this.eb, value)));
            }
        }

        /// <remarks/>
        public event ZJGetEnterShortNumListCompletedEventHandler ZJGetEnterShortNumListCompleted {
            add {
                // Each accessor replaces the whole field value, so a new handler takes part only
                // once the combined delegate has been written back into ec.
                this.ec = ((ZJGetEnterShortNumListCompletedEventHandler)(global::System.Delegate.Combine(this.ec, value)));
            }
            remove {
                this.ec = ((ZJGetEnterShortNumListCompletedEventHandler)(global::System.Delegate.Remove(this.ec, value)));
            }
        }

        /// <remarks/>
        public event ZJGetEnterShortNumList_xmlCompletedEventHandler ZJGetEnterShortNumList_xmlCompleted {
            add {
                this.ed = ((ZJGetEnterShortNumList_xmlCompletedEventHandler)(global::System.Delegate.Combine(this.ed, value)));
            }
            remove {
                // Removing the last handler sets ed to null rather than to an empty delegate.
                this.ed = ((ZJGetEnterShortNumList_xmlCompletedEventHandler)(global::System.Delegate.Remove(this.ed, value)));
            }
        }
    }
}
